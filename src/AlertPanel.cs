/*
 * Provides a shared confirm dialog and short floating messages. Alert.Show with actions fills the
 * dialog held by UIManager and shows only the buttons that received a non-null action. Pressing a
 * button calls its action with the stored object, then hides the box. The one-argument Show
 * instead spawns a new AlertText under the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Object = UnityEngine.Object;

public class AlertPanel : MonoBehaviour
{
    public Button enterBtn;
    public Button cancelBtn;
    public Object alertText;
    public GameObject box;
    public Text text;

    private Action<object> m_enterAction;
    private Action<object> m_cancelAction;

    public object obj;
    /// <summary>
    /// The setter also shows or hides the button, so passing a null action leaves no visible button
    /// to call it.
    /// </summary>
    public Action<object> enterAction
    {
        get { return m_enterAction; }
        set
        {
            m_enterAction = value;
            enterBtn.gameObject.SetActive(value != null);
        }
    }
    public Action<object> cancelAction
    {
        get { return m_cancelAction; }
        set
        {
            m_cancelAction = value;
            cancelBtn.gameObject.SetActive(value != null);
        }
    }


    void Start()
    {
        cancelBtn.onClick.AddListener(() =>
        {
            // obj is whatever the most recent Show stored, which may be null.
            cancelAction(obj);
            box.SetActive(false);
        });

        enterBtn.onClick.AddListener(() =>
        {
            enterAction(obj);
            box.SetActive(false);
        });
    }
}

public class Alert
{
    public static void Show(string value, Action<object> action, Action<object> action1 = null, object obj = null)
    {
        MonoSingleton<UIManager>.Instance.alertPanel.text.text = value;
        MonoSingleton<UIManager>.Instance.alertPanel.box.SetActive(true);
        MonoSingleton<UIManager>.Instance.alertPanel.enterAction = action;
        // action1 defaults to null, which hides the cancel button and leaves a single confirm
        // button.
        MonoSingleton<UIManager>.Instance.alertPanel.cancelAction = action1;
        MonoSingleton<UIManager>.Instance.alertPanel.obj = obj;
    }

    public static void Show(string value)
    {
        // Each call instantiates a fresh copy of the alertText template, so several messages can
        // be on screen at once.
        var alertText = (Object.Instantiate(MonoSingleton<UIManager>.Instance.alertPanel.alertText , MonoSingleton<UIManager>.Instance.alertPanel.transform)as GameObject).GetComponent<AlertText>();
        alertText.text.text = value;
    }
}
