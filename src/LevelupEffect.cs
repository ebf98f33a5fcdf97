/*
 * Replays a level-up effect: the text rises, hides and resets, while the image animation starts.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LevelupEffect : MonoBehaviour
{
    public AnimeImage image;
    public Text text;

    private RectTransform rectTransform;

    public void Play()
    {
        rectTransform = text.gameObject.transform.GetComponent<RectTransform>();
        // Killing running tweens first makes a repeated Play restart the rise cleanly.
        rectTransform.DOKill();

        rectTransform.DOLocalMoveY(3.6f, 1f).onComplete = delegate
        {
            text.gameObject.SetActive(false);
            // Once hidden, the text is put back at its start height for the next play.
            rectTransform.AnchoredPositionY(-2.1f);
        };
        text.gameObject.SetActive(true);
        image.PlayOnStart();

    }
}
