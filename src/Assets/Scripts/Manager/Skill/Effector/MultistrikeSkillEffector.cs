/*
 * Once Use is called, Update throws count small balls from the caster's shoot point every interval
 * seconds, each with a random impulse. The balls are shrunk to 0.4 scale and carry the caster's
 * attack through Multiply with attack, plus one. They add the critical bonuses to the values the
 * factory gave them and have the configured life. Each ball collision goes to SmallBallHit, which
 * subclasses can override.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class MultistrikeSkillEffector : SkillEffector
	{
		private float attack;
		private float count;
		private float interval;
		private float criticalChance;
		private float criticalDamage;
		private int life;

		public override string tip
		{
			get
			{
				return "每" + interval.T() + "秒扔出" + count.T() + "个小球，每个小球造成" + attack.P().T() + "的" + skill.hurtElement.E + "伤害，" +
					(criticalChance == 0 ? "" : "额外暴击率" + criticalChance.P().T()) +
						(criticalDamage == 0 ? "" : "额外暴击" + skill.hurtElement.E + "伤害" + criticalDamage.P().T()) + "，小球生命值" + life.T();
			}
		}

		public void Init(float interval, int count, float attack, float criticalChance, float criticalDamage, int life)
		{
			this.count = count;
			this.interval = interval;
			this.attack = attack;
			this.criticalChance = criticalChance;
			this.criticalDamage = criticalDamage;
			this.life = life;
		}

		protected bool m_Start = false;

		public void Use()
		{
			// Nothing in this class clears m_Start, so the volley repeats for as long as the
			// effector is updated.
			m_Start = true;
		}

		private Ball GetSmallBall(string type, Vector3 v)
		{
			var ball = ProjectileFactory.CreateBall(type, skill.role, v);
			ball.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
			ball.attack = skill.role.property.attack.bigValue.Multiply(attack);
			ball.attack+=1;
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
		private float m_timer = 0;
		public override void Update()
		{
			if (m_Start)
			{
				m_timer += Time.deltaTime;
				if (m_timer >= interval)
				{
					for (int i = 0; i < count; i++)
					{
						// Integer Random.Range excludes the maximum, so each impulse component
						// lies from -50 to 49.
						GetSmallBall(effectObject, MissionManager.GetShootPoint(skill.role)).AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)), ForceMode2D.Impulse);
					}
					// The timer resets to zero rather than subtracting interval, so any overshoot
					// in a frame is dropped.
					m_timer = 0;
				}
			}
		}
	}
}
