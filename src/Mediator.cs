/*
 * Base for screen mediators: Awake caches the manager instances into protected fields for
 * subclasses, and onInitComplete lets a subclass announce it is ready, passing itself.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 中介
/// </summary>
public class Mediator : MonoBehaviour
{
    protected MissionManager mm;
    protected UIManager um;
    protected PlayerManager pm;
    protected SpoilsManager sm;
    protected CardManager cm;

    /// <summary>
    /// Runs before any subclass Start, so mm, um and the other fields are set when Start uses them.
    /// </summary>
    private void Awake()
    {
        mm = MissionManager.Instance; 
        um = UIManager.Instance;
        pm = Singleton<PlayerManager>.Instance;
        sm = SpoilsManager.Instance;
        cm = CardManager.Instance;   
    }

    /// <summary>
    /// 初始化完成
    /// </summary>
    public UIManagerEvent onInitComplete { get; set; } = new UIManagerEvent();
    public class UIManagerEvent : UnityEvent<Mediator> { }
}
