/*
 * Ice ball that slows, weakens and splits. Each collision part puts a frost buff carrying the
 * sufferAttack property on the struck body. BallHit scatters SpliteTriggerCount small balls, and
 * BallDead scatters SpliteDeadCount more. GetSmallBall makes each fragment at 0.3 scale, with
 * attack equal to the role's attack times SmallBallAttackAdd, plus 1.
 */
using System;
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;


public class Skill_20005 : BallSkill
{
	public static string Name
	{
		get
		{
			return "冰球";
		}
	}

	public override string simpleTips
	{
		get
		{
			return "触碰到破碎出多个碎片,当球破碎时有一定几率分裂出多个小球";
		}
	}

	public override string valueTips
	{
		get
		{
			return "攻击造成寒冷Debuff" + S(K("DurationTimeBuff").value) + "秒，" + S(K("MoveSpeedBuff").value.P(100)) + "移动速度，每次碰撞" + S(K("K_BallHitPR").value.P(100)) + "分裂出," + S(K("SpliteTriggerCount").value) + "个小球,结束时" + S(K("K_BallDeadPR").value.P(100)) + "分裂出," + S(K("SpliteDeadCount").value) + "个小球,造成" + S(K("SmallBallAttackAdd").value.P(100)) + "的伤害";
		}
	}

	protected override void PropertyHandle()
	{
		effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
		// Split counts come from three-entry lists: 2, 3 and 4 on hit, and 3, 4 and 5 on death.
		K("SpliteTriggerCount").baseValueLevelList.Adds(new float[]{2,3,4});
		K("SpliteDeadCount").baseValueLevelList.Adds(new float[]{3,4,5});
		K("SmallBallLife").baseValue = 1;
		// Level 2 gives 0.5 + 2 * 0.3 = 1.1, so fragments hit for a little more than the role's
		// attack.
		K("SmallBallAttackAdd").baseValue = 0.5f + this.level * 0.3f;
		K("DurationTimeBuff").baseValue = 3f;
		K("SufferAttackBuff").baseValueLevelList.Adds(new float[]{0.5f,1f,1.5f});
		// Level 4 gives -0.4, and -0.7 is set as baseValueMin.
		K("MoveSpeedBuff").baseValue = (-level * 0.1f);
		K("MoveSpeedBuff").baseValueMin = -0.7f;
		K("K_BallShootPR").baseValue = 1;
		K("K_BallHitPR").baseValue = 0.05f;
		K("K_BallDeadPR").baseValue = 0.2f;
	}

	protected override void CollisionPartHandle(BallCollision bc)
	{
		// Base collision handling runs before the buff is built.
		base.CollisionPartHandle(bc);
		Buff buff = new Buff(this, this.K("DurationTimeBuff").value);
		// The same id string goes on every buff from this skill instance.
		buff.id = this.uniqueID + "_" + this.id;
		buff.SetFrost(this.K("MoveSpeedBuff").value);
		buff.SetProperty("sufferAttack", this.K("SufferAttackBuff").value);
		bc.part.body.buffController.AddBuff(buff);
	}

	protected override void BallHit(Body body, Ball ball)
	{
		for (int i = 0; i < this.K("SpliteTriggerCount").value; i++)
		{
			// Random.Range with int arguments excludes the max, so each impulse component lies
			// between -50 and 49.
			this.GetSmallBall(BallType.SKILL2001, ball.role, ball.rectTransform.anchoredPosition3D).AddForce(new Vector2((float)UnityEngine.Random.Range(-50, 50), (float)UnityEngine.Random.Range(-50, 50)), ForceMode2D.Impulse);
		}
	}

	protected override void BallDead(Ball ball)
	{
		// Fragments spawn at the ended ball's anchored position.
		for (int i = 0; i < this.K("SpliteDeadCount").value; i++)
		{
			this.GetSmallBall(BallType.SKILL2001, ball.role, ball.rectTransform.anchoredPosition3D).AddForce(new Vector2((float)UnityEngine.Random.Range(-50, 50), (float)UnityEngine.Random.Range(-50, 50)), ForceMode2D.Impulse);
		}
	}

	/// <summary>
	/// The attack keeps its full range; the +1 keeps a floor of 1.
	/// </summary>
	private Ball GetSmallBall(string type, Role role, Vector3 v)
	{
		Ball ball = ProjectileFactory.CreateBall(type, role, v);
		ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		ball.attack = BigIntegerUtils.Multiply((BigInteger)role.property.attack.value, this.K("SmallBallAttackAdd").value);
		ball.attack += 1;
		ball.criticalChance += this.K("SmallBallCriticalChanceAdd").value;
		ball.criticalDamage += this.K("SmallBallCriticalDamageAdd").value;
		// The int cast truncates any fractional life.
		ball.life = (int)this.K("SmallBallLife").value;
		return ball;
	}
}
