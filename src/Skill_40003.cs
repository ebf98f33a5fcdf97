/*
 * Only configures values: a 3-second TimeBuff, radius 1, a 4-second duration, SufferAttackBuff of
 * 1.0/1.5/2.0 per level and a MoveSpeedBuff of 0, at grade 4 with max level 3.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_40003 : Skill
{
    public static new string Name { get { return "雷域"; } }

    public override string valueTips
    {
        get { return "增加技能伤害增加" + S(K("skillAttack").value.P()); }
    }

    public override int grade { get { return 4; } }

    public override int maxLevel { get { return 3; } }

    protected override void PropertyHandle()
    {
        K("TimeBuff").baseValue = 3;
        K("Radius").baseValue = 1;
        K("DurationTimeBuff").baseValue = 4;
        // Three entries, matching maxLevel 3.
        K("SufferAttackBuff").baseValueLevelList.Adds(1f, 1.5f, 2);
        K("MoveSpeedBuff").baseValue = 0;
    }
}
