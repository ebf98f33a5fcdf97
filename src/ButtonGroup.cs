using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// A group of toggles below this object: when one of them is switched on, onClick reports it.
/// </summary>
public class ButtonGroup : MonoBehaviour
{
    public class ButtonGroupEvent : UnityEvent<Toggle>
    {
    }

    public ButtonGroupEvent onClick = new ButtonGroupEvent();

    private void Awake()
    {
        foreach (Toggle toggle in GetComponentsInChildren<Toggle>(true))
        {
            toggle.onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn)
                {
                    onClick.Invoke(toggle);
                }
            });
        }
    }
}
