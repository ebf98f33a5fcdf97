/*
 * A MonoBehaviour whose Start and Update hooks are empty, adding no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class ActiveSkillImage : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
