/*
 * Leaves an electric field where a ball kills a body. BallKill passes the body's effect point to
 * EffectTrigger, which works with the ThunderCircle1 effect and the ContinueTime, HitInterval and
 * Radius values set in PropertyHandle.
 */
using System.Numerics;
using UnityEngine;

public class Skill_10005 : BallProduceSkill
{
	public static string Name
	{
		get
		{
			return "静电";
		}
	}

	public override string simpleTips
	{
		get
		{
			return "怪物死亡后有一定几率在原地释放一个电力场";
		}
	}

	public override string valueTips
	{
		get
		{
			return "怪物死亡后有" + S(K(K_BallKillPR).value.P(100)) + "几率在原地释放一个范围" + S(K("Radius").value.P(100)) + "的电力场,每" + S(K("HitInterval").value) + "秒造成" + S(K(_K.AttackRate.ToString()).value.P(100)) + "伤害";
		}
	}

	protected override void PropertyHandle()
	{
		effectObj = Effect.ThunderCircle1;
		K(K_BallKillPR).baseValue = 0.04f;
		K("ContinueTime").baseValue = 1f;
		K("HitInterval").baseValue = 0.2f;
		// Level 2 gives 0.3 + 2 * 0.1 = 0.5.
		K(_K.AttackRate.ToString()).baseValue = 0.3f + level * 0.1f;
		K("Radius").baseValue = 0.4f;
		K(K_Cooldown).baseValue = 3;
	}

	protected override void BallKill(Body body)
	{
		EffectTrigger(body.effectPoint);
	}
}
