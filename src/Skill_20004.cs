/*
 * Burning debuff that also raises the critical damage a target takes. BallHit builds one buff that
 * carries the sufferCriticalDamage property and a burning effect, then adds it to the struck body.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;


public class Skill_20004 : BallSkill
{
	public static string Name
	{
		get
		{
			return "燃烧暴伤Debuff";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"使被触碰到的敌人燃烧,每",
				S(K("TriggerBuffIntervalTime").value),
				"秒造成",
				S(K("TriggerBuffAttackRate").value.P(100)),
				"的伤害,对燃烧中的怪物暴击伤害提升",
				S(K("sufferCriticalDamage").value.P(100)),
				",持续",
				S(K("TriggerBuffDurationTime").value),
				"秒，可叠加"
			});
		}
	}

	public override int grade
	{
		get
		{
			return 2;
		}
	}

	protected override void PropertyHandle()
	{
		effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
		K(K_BallHitPR).baseValue = 1;
		K("AttackRate").baseValue = 1f;
		K("TriggerBuffDurationTime").baseValue = 3f;
		// Level 2 gives 0.05 + 2 * 0.05 = 0.15.
		K("TriggerBuffAttackRate").baseValue = (0.05f + level * 0.05f);
		// A three-entry list, 0.3, 0.6 and 0.9, for the extra critical damage taken.
		K("sufferCriticalDamage").baseValueLevelList.Adds(new float[]{0.3f,0.6f,0.9f});
	}

	protected override void BallHit(Body body, Ball ball)
	{
		Buff buff = new Buff(this, K("TriggerBuffDurationTime").value);
		buff.id = uniqueID + "_" + id;
		buff.SetProperty("sufferCriticalDamage", K("sufferCriticalDamage").value);
		// The burning rate goes through AttackRate before the buff receives it, with 0.5 passed
		// alongside as the second argument.
		buff.SetBurning(AttackRate(K("TriggerBuffAttackRate").value), 0.5f);
		body.buffController.AddBuff(buff);
	}
}
