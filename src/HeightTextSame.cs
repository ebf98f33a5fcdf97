/*
 * Runs in edit mode as well as play mode. Each frame it sizes its own RectTransform to max, then
 * lets rt and the text grow taller than max when the text needs more height.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class HeightTextSame : MonoBehaviour
{
    public Text text;
    public RectTransform rt;
    public RectTransform max;

	void Start ()
    {
        
	}

	void Update ()
    {
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(max.rect.width, max.rect.height);

        // Example: if max is 200 tall, text preferring 350 gives rt and text a height of 350,
        // while text preferring 120 gives 200.
        if (text.preferredHeight < max.rect.height)
        {
            rt.sizeDelta = new Vector2(max.rect.width,max.rect.height);
            text.GetComponent<RectTransform>().sizeDelta = new Vector2(max.rect.width, max.rect.height);
        }
        else
        {
            rt.sizeDelta = new Vector2(max.rect.width, text.preferredHeight);
            text.GetComponent<RectTransform>().sizeDelta = new Vector2(max.rect.width, text.preferredHeight);
        }

    }
}
