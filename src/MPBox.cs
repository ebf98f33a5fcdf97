using UnityEngine;

public class MPBox : MonoBehaviour
{
    public RectTransform rect;

    /// <summary>
    /// value 1 gives width 100; width scales linearly.
    /// </summary>
    public void SetProgress(float value)
    {
        rect.SizeDeltaX(value * 100);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
