using UnityEngine;

/// <summary>
/// Component with no behaviour of its own.
/// </summary>
public class AlertMessage : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
