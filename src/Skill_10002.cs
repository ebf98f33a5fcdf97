/*
 * Throws electric-field balls when the owner shoots. BallShoot rolls the Pr chance and calls Use,
 * and UseHandle spawns BallCount balls. Each ball's first collision calls EffectTrigger at the hit
 * point and then kills that ball. The field uses effectObj and the ContinueTime, HitInterval and
 * Radius values set in PropertyHandle.
 */
using System.Numerics;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;


public class Skill_10002 : BallProduceSkill
{
	protected string effectBall;
	public static string Name
	{
		get
		{
			return "电核过载";
		}
	}

	public override string valueTips
	{
		get
		{
			return "每次攻击都有" + S(K("Pr").value.P(100)) + "的概率扔出" + S(K("BallCount").value) + "个电立场，范围" + S(K("Radius").value) + "内，每" + S(K("HitInterval").value) + "秒造成" + S(K(_K.AttackRate.ToString()).value.P(100)) + "伤害";
		}
	}

	protected override void PropertyHandle()
	{
		// Base setup runs first, so any of these keys it also sets end with the values assigned
		// below.
		base.PropertyHandle();
		effectBall = "Stage/Missile/Ball/Skill2002BallPreb";
		effectObj = Effect.ThunderCircle1;
		isActive = false;
		K("ContinueTime").baseValue = 1f;
		K("HitInterval").baseValue = 0.25f;
		K(_K.AttackRate.ToString()).baseValue = 0.5f;
		// Level 3 gives a radius of 3 * 0.05 + 0.25 = 0.4.
		K("Radius").baseValue = level * 0.05f + 0.25f;
		K("Pr").baseValue = 0.1f;
		K("BallCount").baseValue =  1;
		K(K_Cooldown).baseValue = 1;
		K(K_BallShootPR).baseValue =0.1f;
	}

	protected override void BallShoot(BaseBall bb)
	{
		// Shots that arrive after the skill is destroyed are ignored.
		if (isDestroy)
		{
			return;
		}
		if (K("Pr").value.R())
		{
			Use();
		}
	}

	protected override void UseHandle()
	{
		for (int i = 0; i < K("BallCount").value; i++)
		{
			Vector3 shootPoint = MissionManager.GetShootPoint(role);
			// Ball i gets a horizontal force of 1000 * i - 2000 and a spawn offset of 25 * i - 50.
			// Ball 0 starts 50 left with force -2000, and ball 1 starts 25 left with force -1000.
			Vector2 v = new Vector2((1000 * i) - 2000, 0f);
			Vector3 v2 = new Vector3(shootPoint.x + (25 * i) - 50, shootPoint.y, shootPoint.z);
			Ball ball = ProjectileFactory.CreateBall(effectBall, role, v2);
			ball.AddForce(v, ForceMode2D.Force);
			// The role attack is converted to BigInteger before scaling, so large attack values
			// keep their full range.
			ball.attack = BigIntegerUtils.Multiply((BigInteger)role.property.attack.value, K(_K.AttackRate.ToString()).value);
			ball.attack += 1;
			ball.criticalChance += role.property.criticalChance.value;
			ball.criticalDamage += role.property.criticalDamage.value;
			ball.life = 1;
			ball.onCollisionPart.AddListener(delegate (BallCollision bc)
			{
				EffectTrigger(bc.ball.transform.position);
				ball.Kill(0f);
			});
		}
	}
}
