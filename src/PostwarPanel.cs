/*
 * Keeps the win timeline active only while the panel is enabled, and forwards the timeline's exit
 * button as onExit.
 */
using UnityEngine;

public class PostwarPanel : BasePanel
{
    public WinTimeline winTimeline;
    public PostwarPanelEvent onExit { get; set; } = new PostwarPanelEvent();

    void Start()
    {
        winTimeline.exitBtn.onClick.AddListener(() =>
        {
            onExit.Invoke();
        });
    }

    private void OnEnable()
    {
        winTimeline.gameObject.SetActive(true);
    }

    private void OnDisable()
    {
        winTimeline.gameObject.SetActive(false);
    }


    public class PostwarPanelEvent : UnityEngine.Events.UnityEvent { }
}
