/*
 * A grade-3 ball skill capped at level 3 that multiplies the attack in any hurt data against a
 * grade-4 monster by 1 + AttackRate; at level 3, AttackRate is 1, which doubles the attack.
 */
using System.Numerics;
using UnityEngine;
public class Skill_30008 : BallSkill
{
    public static string Name { get { return "死敌"; } }
    public override string valueTips { get { return "对Boss提升" + S(K("AttackRate").value.P()) + "伤害"; } }
    public override int grade { get { return 3; } }
    public override int maxLevel { get { return 3; } }
    protected override void PropertyHandle()
    {
        K("AttackRate").baseValueLevelList.Adds(0.25f, 0.5f, 1f);
    }
    protected override void OnHurtBody(HurtData data)
    {
        if((data.sufferBody.role as Monster).grade == 4)
        {
            data.attack = data.attack.Multiply(1 + K("AttackRate").value);
        }
    }
}
