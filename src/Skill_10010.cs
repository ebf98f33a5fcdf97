/*
 * Burning on touch. BallHit builds a burning buff lasting TriggerBuffDurationTime seconds and adds
 * it to the struck body's buff controller.
 */
using System.Numerics;
using UnityEngine;


public class Skill_10010 : BallSkill
{
	public static string Name
	{
		get
		{
			return "火球";
		}
	}

	public override string valueTips
	{
		get
		{
			return "使被触碰到的敌人燃烧,每" + S(K("TriggerBuffIntervalTime").value) + "秒造成" + S(K("TriggerBuffAttackRate").value.P(100)) + "英雄攻击伤害,持续" + S(K("TriggerBuffDurationTime").value) + "秒";
		}
	}

	protected override void PropertyHandle()
	{
		effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
		K(K_BallHitPR).baseValue = 1;
		K("AttackRate").baseValue = 1f;
		K("TriggerBuffDurationTime").baseValue = 3f;
		// Level 2 gives 0.05 + 2 * 0.05 = 0.15, and this goes through AttackRate before it reaches
		// the buff.
		K("TriggerBuffAttackRate").baseValue = (0.05f + level * 0.05f);
	}

	protected override void BallHit(Body body, Ball ball)
	{
		Buff buff = new Buff(this, K("TriggerBuffDurationTime").value);
		buff.id = uniqueID + "_" + id;
		buff.SetBurning(AttackRate(K("TriggerBuffAttackRate").value), 0.5f);
		body.buffController.AddBuff(buff);
	}
}
