/*
 * A MonoBehaviour whose Start and Update hooks are empty, adding no behaviour.
 */
using UnityEngine;

public class Pe : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
