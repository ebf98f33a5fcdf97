/*
 * Every ball hit on a body (BallHitPR is 1) puts a burning buff on that body. The buff lasts
 * TriggerBuffDurationTime seconds and burns for an AttackRate-scaled amount of hero attack.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_30017 : BallSkill
{
    public static new string Name { get { return "火球"; } }

    public override string valueTips
    {
        get { return "使被触碰到的敌人燃烧,每" + S(K("TriggerBuffIntervalTime").value) + "秒造成" + S(K("TriggerBuffAttackRate").value.P()) + "英雄攻击伤害,持续" + S(K("TriggerBuffDurationTime").value) + "秒"; }
    }

    public override int grade { get { return 3; } }

    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = 1;
        effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
        K("TriggerBuffDurationTime").baseValue = 5;
        // Level 1 gives 0.55 and level 3 gives 0.65.
        K("TriggerBuffAttackRate").baseValue = 0.5f + level * 0.05f;
        K("TriggerBuffAttackFixed").baseValue = 1;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        // A new buff carrying the fixed id is made on every hit; AddBuff decides how a buff with
        // an existing id is handled.
        Buff buff = new Buff(this, K("TriggerBuffDurationTime").value);
        buff.id = uniqueID + "_" + id;
        buff.SetBurning(AttackRate(K("TriggerBuffAttackRate").value), 0.5f);
        body.buffController.AddBuff(buff);
    }
}
