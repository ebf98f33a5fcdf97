/*
 * Base class for UI panels. It gives subclasses shortcuts to the manager singletons, and it opens
 * or closes a panel by toggling its GameObject, then raises onPanelOpen or onPanelClose.
 */
using UnityEngine;
using UnityEngine.Events;

public class BasePanel : MonoBehaviour
{

    protected MissionManager mm { get { return MonoSingleton<MissionManager>.Instance; } }
    protected UIManager um { get { return MonoSingleton<UIManager>.Instance; } }
    protected PlayerManager pm { get { return Singleton<PlayerManager>.Instance; } }
    protected SpoilsManager sm { get { return MonoSingleton<SpoilsManager>.Instance; } }

    public PanelEvent onPanelOpen { get; set; } = new PanelEvent();
    public PanelEvent onPanelClose { get; set; } = new PanelEvent();

    /// <summary>
    /// The base version does not read obj; subclasses can override this to use it.
    /// </summary>
    public virtual void OpenPanel(object obj = null)
    {
        gameObject.SetActive(true);
        onPanelOpen.Invoke();
    }

    public virtual void ClosePanel()
    {

        gameObject.SetActive(false);
        onPanelClose.Invoke();
    }

    public class PanelEvent : UnityEvent { }
}
