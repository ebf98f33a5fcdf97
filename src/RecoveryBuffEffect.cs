/*
 * Periodic treatment effect: Init sets HurtElement(1, 0, 0, 0, 0, 0), and each tick runs the base
 * handling, then spawns the recovery visual with ParticleAutoDestruction attached.
 */
using UnityEngine;
using System.Numerics;

public class RecoveryBuffEffect : TreatmentBuffEffect
{
    public RecoveryBuffEffect(BigInteger attack, float interval = 0.5f) : base(attack, interval)
    {

    }

    public override void Init()
    {
        hurtElement = new HurtElement(1, 0, 0, 0, 0, 0);
    }

    protected override void TreatmentBuffHandle()
    {
        base.TreatmentBuffHandle();
        Effect.CreateEffect(Effect.Recovery, buff.sufferRole.gameObject).AddComponent<ParticleAutoDestruction>();
    }
}
