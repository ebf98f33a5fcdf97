/*
 * Once per second (cycleTime 1 with looping on), damages monsters within radius 5 of the role at
 * AttackRate. AttackRate is 1.0 at level 1 and 2.0 at level 3.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_30021 : Skill
{
    public static new string Name { get { return "炽焰"; } }

    public override string valueTips
    {
        get { return "小鸡身边的怪物，每秒持续受到" + S(K("AttackRate").value) + "伤害"; }
    }

    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 1;
        K("AttackRate").baseValue = level * 0.5f + 0.5f;
        cycleTime = 1;
        isCycleLoop = true;
    }

    protected override void CycleLoop()
    {
        // Shifting 1 by the Monster layer index builds a mask that selects only that layer.
        Hurt(role.transform.position, 5, 1 << LayerMask.NameToLayer("Monster"), K("AttackRate").value);
    }
}
