/*
 * Hides the exit button each time the timeline is enabled and shows it only when WinAnimeOverEvent
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinTimeline : MonoBehaviour
{
    public Image expImage;
    public Button exitBtn;
    public Text goldText;
    public Text nameText;
    public Text levelText;

    private void OnEnable()
    {
        exitBtn.gameObject.SetActive(false);
    }

    public void WinAnimeOverEvent()
    {
        exitBtn.gameObject.SetActive(true);
    }
}
