/*
 * Ice circle built directly on Skill_C003001: a stronger, longer circle with the IceGravitation
 * effect. Its CircleHit puts a Frozen buff lasting continueTime1 seconds on each body hit.
 */
using UnityEngine;

public class Skill_C103100 : Skill_C003001
{
    public new static string Name { get { return "冰封万象"; } }
    public override string valueTips { get { return base.valueTips + "\n附加" + K("continueTime1").value + "秒" + Buff.E(BuffEffectType.Froze); } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K(K_Cooldown).baseValue = 8f;

        K("attack1").baseValue = level * 0.15f + 0.55f;
        K("radius1").baseValue = level + 12f;
        K("interval1").baseValue = 0.4f;
        // Level 2 gives 5 seconds, used both for the circle and for the buff.
        K("continueTime1").baseValue = 4f + level * 0.5f;
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);
        SE.circle.effectObject = Effect.IceGravitation;
        SE.circle.onHitBody = CircleHit;
    }

    protected override void CircleHit(Body body) {
        var buff = new Buff(this, K("continueTime1").value);
        buff.SetFrozen();
        body.buffController.AddBuff(buff);
    }
}
