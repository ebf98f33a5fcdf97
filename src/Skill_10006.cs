/*
 * Periodic ball thrower that only configures its base class. PropertyHandle enables shooting,
 * marks it started, and sets the interval, count, ball life and attack rate. No hooks are
 * overridden.
 */
using System.Numerics;
using UnityEngine;


public class Skill_10006 : ShootBallSkill
{
	public static string Name
	{
		get
		{
			return "周期性小球";
		}
	}

	public override string valueTips
	{
		get
		{
			return "每" + S(K("ShootInterval").value) + "秒扔出" + S(K("ShootCount").value) + "个生命值为" + S(K("BallLife").value) + "小球,造成" + S(K(_K.AttackRate.ToString()).value.P(100)) + "伤害";
		}
	}

	public override int maxLevel
	{
		get
		{
			return 20;
		}
	}

	protected override void PropertyHandle()
	{
		m_CanShoot = true;
		m_Start = true;
		K("ShootInterval").baseValueLevelList.Adds(new float[]{5,4.5f,4});
		K("ContinueTime").baseValue = 2147483648;
		K(_K.AttackRate.ToString()).baseValue  = 0.8f + level * 0.2f;
		K("BallLife").baseValue = 1;
		// Level 2 throws 3 + 2 = 5 balls.
		K("ShootCount").baseValue = 3 + level;
	}
}
