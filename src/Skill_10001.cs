/*
 * Whole-screen blast skill: BallHit stores the struck body in a field and calls Use. UseHandle
 * then reads that field for the effect position and damages bodyList at the attack rate, so it
 * depends on BallHit having set the body first.
 */
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;


public class Skill_10001 : BallSkill
{
	private Body body;
	public static string Name
	{
		get
		{
			return "地图炮";
		}
	}

	public override string valueTips
	{
		get
		{
			return "每次碰撞有" + S(K(K_BallHitPR).value.P(100)) + "的概率,对全屏造成" + S(K(_K.AttackRate.ToString()).value.P(100)) + "攻击伤害";
		}
	}

	protected override void PropertyHandle()
	{
		K(K_BallShootPR).baseValue = 1;
		K(K_BallHitPR).baseValue = 0.01f;
		// Level 2 gives 2 * 0.15 + 0.05 = 0.35.
		K(_K.AttackRate.ToString()).baseValue = level * 0.15f + 0.05f;
		K(K_Cooldown).baseValue = 1;
	}

	protected override void BallHit(Body body, Ball ball)
	{
		this.body = body;
		Use();
	}

	protected override void UseHandle()
	{
		CreateEffect(Effect.Boom3, body.effectPoint).transform.localScale = new Vector3(30, 30, 30);
		Hurt(bodyList, K(_K.AttackRate.ToString()).value);
	}
}
