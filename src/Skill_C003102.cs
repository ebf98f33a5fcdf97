/*
 * Uses the same circle as Skill_C003101 with higher attack, and adds a Palsy buff lasting
 * continueTime1 seconds to every body the circle hits.
 */
using UnityEngine;

public class Skill_C003102 : Skill_C003100
{
    public new static string Name { get { return "万象天引III"; } }

    /// <summary>
    /// Shows continueTime1 as the Palsy duration because CircleHit uses that same value for the
    /// buff.
    /// </summary>
    public override string valueTips { get { return base.valueTips + "\n附加" + K("continueTime1").value + "秒" + Buff.E(BuffEffectType.Palsy); } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K(K_Cooldown).baseValue = 8f;

        K("attack1").baseValue = level * 0.05f + 0.25f;
        K("radius1").baseValue = level + 16f;
        K("interval1").baseValue = 0.3f;
        K("continueTime1").baseValue = 1.5f + level * 0.5f;
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);
        SE.circle.Gravitation(0.1f);
        SE.circle.effectObject = Effect.ThunderGravitation;
    }

    protected override void CircleHit(Body body) {
        // Level 2 gives a 2.5-second buff.
        var buff = new Buff(this, K("continueTime1").value);
        buff.SetPalsy();
        body.buffController.AddBuff(buff);
    }
}
