using UnityEngine;

public class TrailRenderQueue : MonoBehaviour
{
    public Renderer renderer1;

    void Start()
    {
        // Puts the trail on sorting layer "a" at order 23 so it draws in a set place relative to
        // other renderers there.
        renderer1.sortingLayerName = "a";
        renderer1.sortingOrder = 23;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
