/*
 * On each ball hit, BallHit adds one buff to the struck body. The buff combines frost at
 * MoveSpeedBuff with the sufferCriticalChance property and lasts DurationTimeBuff seconds.
 */
using System.Numerics;
using UnityEngine;


public class Skill_20002 : BallSkill
{
	public static string Name
	{
		get
		{
			return "寒冷暴击率Debuff";
		}
	}

	public override string valueTips
	{
		get
		{
			return "当怪物被球触碰时，怪物获得寒冷Debuff" + S(K("DurationTimeBuff").value) + "秒，" + S(K("MoveSpeedBuff").value.P(100)) + "减速及" + S(K("sufferCriticalChance").value.P(100)) + "被暴击概率Debuff，可叠加";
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
		K("DurationTimeBuff").baseValue = 3f;
		K("sufferCriticalChance").baseValueLevelList.Adds(new float[]
		{
			0.01f,
			0.02f,
			0.04f
		});
		// A negative slow that deepens per level: level 2 gives -0.2, and -0.7 is set as
		// baseValueMin.
		K("MoveSpeedBuff").baseValue = (-level * 0.1f);
		K("MoveSpeedBuff").baseValueMin = -0.7f;
		K(K_BallHitPR).baseValue = 1;
	}

	protected override void BallHit(Body body, Ball ball)
	{
		Buff buff = new Buff(this, K("DurationTimeBuff").value);
		// All buffs from this skill instance share one id string.
		buff.id = uniqueID + "_" + id;
		buff.SetFrost(K("MoveSpeedBuff").value);
		buff.SetProperty("sufferCriticalChance", K("sufferCriticalChance").value);
		body.buffController.AddBuff(buff);
	}
}
