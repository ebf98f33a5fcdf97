/*
 * A panel with a single Text field; its Start and Update do nothing.
 */
using UnityEngine;

public class DpsPanel : BasePanel
{
    public UnityEngine.UI.Text text;
    void Start()
    {
    }

    void Update() { }
}
