/*
 * Dialog with a 10-second countdown that hides itself at zero, forwarding its cancel and enter
 * buttons as events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PrizePanel : MonoBehaviour
{
    public Button cancelBtn;
    public Button enterBtn;
    public Text time;
    private int _time = 10;
    public PrizePanelEvent onCancel { get; set; } = new PrizePanelEvent();
    public PrizePanelEvent onEnter { get; set; } = new PrizePanelEvent();
    private void Start()
    {
        cancelBtn.onClick.AddListener(delegate {
            onCancel.Invoke();
        });

        enterBtn.onClick.AddListener(delegate {
            onEnter.Invoke();
        });
    }

    private void OnEnable()
    {
        // Each enable starts a new countdown; OnDisable resets the counter and text to 10 for the
        // next showing.
        StartCoroutine(TimeHandle());
    }

    private void OnDisable()
    {
        _time = 10;
        time.text = _time.ToString();
    }

    /// <summary>
    /// Starting at 10, each second lowers the count and shows it. The tenth tick shows 0 and
    /// deactivates the object, which stops coroutines running on it.
    /// </summary>
    IEnumerator TimeHandle()
    {
        while (_time >= 0)
        {
            yield return new WaitForSeconds(1);
            _time--;
            time.text = _time.ToString();

            if (_time <= 0)
            {
                this.gameObject.SetActive(false);
            }
        }
    }

    private void Update()
    {
        
    }


    public class PrizePanelEvent : UnityEngine.Events.UnityEvent { }
}
