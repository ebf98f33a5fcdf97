/*
 * An egg slot that shows a count. SetCount writes the number, hides the slot when the count is
 * zero, and shows it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class Egg : MonoBehaviour
{
    public Button btn;

    public Text countText;

    public void SetCount(int value)
    {
        countText.text = value.ToString();

        if (value == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
