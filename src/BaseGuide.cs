/*
 * Base for guide components, with a completion flag and a parameterless completion event.
 */
using UnityEngine;
using UnityEngine.Events;

public class BaseGuide : MonoBehaviour
{
    public GuidePanelEvent onComplete { get; set; } = new GuidePanelEvent();
    public bool IsComplete;

    public class GuidePanelEvent : UnityEvent
    {
    }
}
