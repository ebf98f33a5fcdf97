using UnityEngine;

/// <summary>
/// Empty component with only the Unity lifecycle stubs; it has no effect when attached.
/// </summary>
public class NewMonoBehaviour : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
