using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds two step objects; it has no logic of its own.
/// </summary>
public class Guide2 : BaseGuide
{
    public GameObject step1;
    public GameObject step2;
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
}
