using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small indicator dot that starts hidden and is shown or hidden on request.
/// </summary>
public class TipPoint : MonoBehaviour
{
    public Image image;

    // Use this for initialization
    void Start()
    {
        image.gameObject.SetActive(false);
    }

    public void open()
    {
        image.gameObject.SetActive(true);
    }

    public void close()
    {
        image.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
