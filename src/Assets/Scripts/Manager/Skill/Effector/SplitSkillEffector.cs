/*
 * Use throws count small balls at once from point, each with a random impulse whose components lie
 * from -50 to 49. The balls are scaled to 0.4 and deal the caster's attack through Multiply with
 * attack, plus one. They add the critical bonuses to the factory's values and have the configured
 * life. Collisions go to SmallBallHit, an overridable hook that fires onHitBody.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class SplitSkillEffector : SkillEffector
	{
		private float attack;
		private float count;
		private float criticalChance;
		private float criticalDamage;
		private int life;

		public override string tip
		{
			get
			{
				return
					"扔出" + count.T() + "个生命值为" + life.T() + "小球，每个造成" + attack.P().T() + skill.hurtElement.E + "伤害，"
					+ (criticalChance == 0 ? "" : "暴击率提高" + criticalChance.P().T() + "，")
					+ (criticalDamage == 0 ? "" : "暴击伤害提高" + criticalDamage.P().T() + "，").TrimEnd('，');
			}
		}

		public void Init(int count, float attack, float criticalChance, float criticalDamage, int life)
		{
			this.count = count;
			this.attack = attack;
			this.criticalChance = criticalChance;
			this.criticalDamage = criticalDamage;
			this.life = life;
		}

		protected bool m_Start = false;

		public void Use(Vector2 point)
		{
			m_Start = true;
			for (int i = 0; i < count; i++)
			{
				GetSmallBall(effectObject, point).AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)), ForceMode2D.Impulse);
			}
		}

		private Ball GetSmallBall(string type, Vector3 v)
		{
			var ball = ProjectileFactory.CreateBall(type, skill.role, v);
			ball.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
			ball.attack = skill.role.property.attack.bigValue.Multiply(attack);
			// The extra one is added after scaling, so a scaled attack of 100 becomes 101.
			ball.attack += 1;
			ball.criticalChance = ball.criticalChance + criticalChance;
			ball.criticalDamage = ball.criticalDamage + criticalDamage;
			ball.life = life;
			ball.onCollisionPart.AddListener(delegate (BallCollision bc)
			{
				SmallBallHit(bc.part.body);
			});
			return ball;
		}

		protected virtual void SmallBallHit(Body body)
		{
			onHitBody?.Invoke(body);
		}
	}
}
