/*
 * The exit button closes this panel through BasePanel.ClosePanel, which raises onPanelClose; the
 * other button, the texts and the string click event are left for other code to wire.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AdvertisementPanel : BasePanel
{
    public AdvertisementPanelEvent onClick { get; set; } = new AdvertisementPanelEvent();

    public Text btnText;
    public Button button;
    public Button exitBtn;
    public Text rewardText;

    void Start()
    {
        exitBtn.onClick.AddListener(() =>
        {
            ClosePanel();
        });
    }


    public class AdvertisementPanelEvent : UnityEvent<string> { }
}
