/*
 * Base for mechanisms: Play and Pause only toggle the protected isPlaying flag, which subclasses
 * can check before acting each frame.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 机关总类
/// </summary>
public class BaseMechanism : MonoBehaviour
{
    protected bool isPlaying = false;
    public virtual void Play()
    {
        isPlaying = true;
    }

    public virtual void Pause()
    {
        isPlaying = false;
    }
}
