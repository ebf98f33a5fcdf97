/*
 * Builds on the fire blast: lowers resistance through SE.fireBlast.SetResistance and sets
 * onHitBody so each body the blast hits gets an attack-down buff lasting blastTime.
 */
using UnityEngine;
public class Skill_C002103 : Skill_C002002
{
    new public static string Name
    {
        get
        {
            return "炼狱遗言";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n使敌人攻击力降低" + K("attackBuff").value.P().T();
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Both values are negative: level 1 gives attackBuff -0.2 and reduceResistance -0.25.
        K("attackBuff").baseValue = -0.15f - level * 0.05f;
        K("reduceResistance").baseValue = -0.05f * level - 0.2f;
        SE.fireBlast.SetResistance(K("reduceResistance").value);
        // Each body the blast hits also has its attack lowered for the blast's time.
        SE.fireBlast.onHitBody = body =>
        {
            var b = new Buff(this, K("blastTime").value);
            b.id = uniqueID + "_" + this.id + "_attackBuff";
            b.SetAttack(K("attackBuff").value);
            body.buffController.AddBuff(b);
        };
    }
}
