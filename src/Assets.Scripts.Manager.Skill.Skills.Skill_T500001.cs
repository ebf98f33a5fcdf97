/*
 * Ball skill whose hits put a five-second burning buff on the struck body; the burn strength comes
 * from AttackRate applied to TriggerBuffAttackRate.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 火焰
/// </summary>
public class Skill_T500001 : BallSkill
{
    public static string Name => "火";

    protected override void PropertyHandle()
    {
        this.effectURL = "Stage/Missile/Ball/Skill3002BallPreb";

        K(K_BallShootPR).baseValue = 1;
        K("AttackRate").baseValue = 0;
        K("Radius").baseValue = 1;
        K(K_BallHitPR).baseValue = 1;

        K("TriggerBuffDurationTime").baseValue = 5;
        // Level 2 gives 0.1 + 0.1 = 0.2.
        K("TriggerBuffAttackRate").baseValue = 0.1f + level * 0.05f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        var buff = new Buff(this, K("TriggerBuffDurationTime").value);
        // Every burn from this skill gets an id built the same way.
        buff.id = uniqueID + "_" + id;
        buff.SetBurning(AttackRate(K("TriggerBuffAttackRate").value), 0.5f);
        body.buffController.AddBuff(buff);
    }
}
