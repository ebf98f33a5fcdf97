/*
 * Plays a floating text popup and then returns it to its object pool.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;
using LanlaVan.Utils;

public class HudText : MonoBehaviour
{
    public Text text;
    public void SetHudText(string value, bool crit)
    {
        text.text = value;
        if (crit)
        {
            // Crit text starts enlarged at 1.5 and eases down to 1 in a fixed highlight color.
            // Normal text is white and shrinks from its current scale to 0.7.
            transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            text.color = ColorUtils.HexToColor("FDEF74FF");
            transform.DOScale(new Vector3(1f, 1f, 1f), 0.7f);
        }
        else
        {
            text.color = Color.white;
            transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.7f);
        }
        // The path is a curve through three local points: the start, then 40 right and 10 up, then
        // 60 right and 50 down from the start.
        Vector3[] path = new Vector3[]{transform.localPosition,
                            transform.localPosition + new Vector3(40f,10f,0f),
                            transform.localPosition + new Vector3(60, -50, 0f) };

        TweenerCore<Vector3, Path, PathOptions> p = transform.DOLocalPath(path, 0.7f, PathType.CatmullRom, PathMode.Full3D);
        // Both tweens last 0.7 seconds, so the object is pooled when its scale change ends.
        p.onComplete = delegate
        {
            Dead();
        };
        p.SetEase(Ease.Linear);


    }

    private void Dead()
    {
        ObjectProp.DestroyToPools(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
