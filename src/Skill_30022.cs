/*
 * Once per second (cycleTime 1 with looping on), damages monsters within radius 5 of the role at
 * AttackRate. AttackRate is 1.0 at level 1 and 2.0 at level 3.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_30022 : Skill
{
    public static new string Name { get { return "黑洞"; } }

    public override string valueTips
    {
        get { return "玩家攻击10%概率，小球最后攻击的敌人身边，出现一个黑洞，阻止怪物前进1秒，并造成20%/40%/80%的伤害"; }
    }

    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 5;
        K("AttackRate").baseValue = level * 0.5f + 0.5f;
        cycleTime = 1;
        isCycleLoop = true;
    }

    protected override void CycleLoop()
    {
        // The mask 1 << Monster-layer index limits the hit query to monsters.
        Hurt(role.transform.position, 5, 1 << LayerMask.NameToLayer("Monster"), K("AttackRate").value);
    }
}
