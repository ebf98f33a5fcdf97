/*
 * Obstacle prop with a destructible flag; empty overrides keep GameProp's timers off.
 */
using UnityEngine;

public class Obstacle : GameProp
{
    /// <summary>
    /// 是否可毁灭
    /// </summary>
    public bool destructible;

    protected override void Start()
    {

    }

    protected override void FixedUpdate()
    {

    }
}
