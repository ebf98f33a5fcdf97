using UnityEngine;

/// <summary>
/// This Start hides the base Start, so Use is not called automatically here.
/// </summary>
public class CastTrigger : BaseTrigger
{
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
