/*
 * Damage-over-time effect whose Init sets HurtElement(0, 1, 0, 0, 0, 0) and spawns the fire
 * visual; ticking comes from HurtBuffEffect.
 */
using UnityEngine;
using System.Numerics;
/// <summary>
/// 燃烧
/// </summary>
public class BurningBuffEffect : HurtBuffEffect
{
    public BurningBuffEffect(BigInteger attack, float interval = 0.5f) : base(attack, interval)
    {

    }

    public override void Init()
    {
        hurtElement = new HurtElement(0, 1, 0, 0, 0, 0);
        CreateEffect(Effect.FireBuff1);
    }
}
