/*
 * Lightning-ball thrower. BallShoot rolls Pr and calls Use, and UseHandle spawns BallCount balls.
 * Each ball triggers the ThunderCircle1 field at its first collision point and then dies. Radius
 * and BallCount come from three-entry lists rather than a single base value.
 */
using System.Numerics;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;


public class Skill_10008 : BallProduceSkill
{
	protected string effectBall;
	public static string Name
	{
		get
		{
			return "雷球";
		}
	}

	public override string valueTips
	{
		get
		{
			return "每次攻击都有" + S(K("Pr").value.P(100)) + "的概率扔出" + S(K("BallCount").value) + "个雷球,每" + S(K("HitInterval").value) + "秒造成" + S(K(_K.AttackRate.ToString()).value.P(100)) + "伤害";
		}
	}

	protected override void PropertyHandle()
	{
		base.PropertyHandle();
		effectBall = "Stage/Missile/Ball/Skill2002BallPreb";
		effectObj = Effect.ThunderCircle1;
		isActive = false;
		K("ContinueTime").baseValue = 1f;
		K("HitInterval").baseValue = 0.25f;
		// Level 2 gives 2 * 0.15 + 0.15 = 0.45.
		K(_K.AttackRate.ToString()).baseValue = level * 0.15f + 0.15f;
		K("Radius").baseValueLevelList.Adds(new float[]{
			0.3f,
			0.4f,
			0.5f
		});
		K("Pr").baseValue = 0.05f;
		K("BallCount").baseValueLevelList.Adds(new float[]{
			1,
			2,
			3
		});
		K(K_Cooldown).baseValue = 1;
	}

	protected override void BallShoot(BaseBall bb)
	{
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
			// With three balls, i = 0, 1 and 2 give forces of -2000, -1000 and 0 and spawn offsets
			// of -50, -25 and 0, fanning the balls out from the left to straight.
			Vector2 v = new Vector2((1000 * i) - 2000, 0f);
			Vector3 v2 = new Vector3(shootPoint.x + (25 * i) - 50, shootPoint.y, shootPoint.z);
			Ball ball = ProjectileFactory.CreateBall(effectBall, role, v2);
			ball.AddForce(v, ForceMode2D.Force);
			// Attack is converted to BigInteger without narrowing; the +1 keeps a damage floor of 1.
			ball.attack = BigIntegerUtils.Multiply((BigInteger)role.property.attack.value, K(_K.AttackRate.ToString()).value);
			ball.attack += 1;
			ball.criticalChance += role.property.criticalChance.value;
			ball.criticalDamage += role.property.criticalDamage.value;
			ball.life = 1;
			// Each listener captures its own ball, so a collision kills only the ball that hit.
			ball.onCollisionPart.AddListener(delegate (BallCollision bc)
			{
				EffectTrigger(bc.ball.transform.position);
				ball.Kill(0f);
			});
		}
	}
}
