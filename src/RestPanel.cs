/*
 * Shows rest recovery text from RestData; confirming closes the panel and raises onComplete.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestPanel : BasePanel
{
    public Button enterBtn;
    public Text explainText;
    public MapPanelEvent onComplete { get; set; } = new MapPanelEvent();
    private void Start()
    {
        enterBtn.onClick.AddListener(delegate {
            ClosePanel();
            onComplete.Invoke();
        });
    }

    /// <summary>
    /// Lists recovered hp, mp, pet mp and gained talent points, separated by blank lines.
    /// </summary>
    public void SetReward(RestData data)
    {
        var text = "";
        text += $"你的生命值恢复了{data.hp}\n";
        text += $"\n";
        text += $"你的魔法值恢复了{data.mp}\n";
        text += $"\n";
        text += $"宠物的魔法值恢复了{data.petMp}\n";
        text += $"\n";
        text += $"你领悟到了 {data.talent} 点天赋点\n";
        explainText.text = text;
    }

    public class MapPanelEvent : UnityEngine.Events.UnityEvent { }
}
