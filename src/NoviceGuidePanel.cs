using UnityEngine;

/// <summary>
/// Holds the tutorial guides that NoviceGuideMediator turns on and off.
/// </summary>
public class NoviceGuidePanel : BasePanel
{
    public Guide1 guide1;
    public Guide2 guide2;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
