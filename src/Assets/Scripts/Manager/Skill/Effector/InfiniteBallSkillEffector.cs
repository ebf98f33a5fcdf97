/*
 * Each Use launches one ball from the caster's shoot point, with life set to int.MaxValue. Its
 * attack is the caster's attack passed through Multiply with attack, and its critical chance and
 * damage are the caster's values plus the bonuses. Every collision with a part reports that part's
 * body through onHitBody.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class InfiniteBallSkillEffector : SkillEffector
	{
		private float attack;
		private float criticalChance;
		private float criticalDamage;

		public override string tip
		{
			get
			{
				return "放出一个生命值无限的球，造成" + attack.P().T() + skill.hurtElement.E + "伤害，"
					+ (criticalChance == 0 ? "" : "暴击率提高" + criticalChance.P().T() + "，")
					+ (criticalDamage == 0 ? "" : "暴击" + skill.hurtElement.E + "伤害提高" + criticalDamage.P().T() + "，").TrimEnd('，');
			}
		}

		/// <summary>
		/// The defaults give an attack factor of 1 and no critical bonus.
		/// </summary>
		public void Init(float attack = 1f, float criticalChance = 0f, float criticalDamage = 0f)
		{
			this.attack = attack;
			this.criticalChance = criticalChance;
			this.criticalDamage = criticalDamage;
		}

		public void Use()
		{
			var ball = ProjectileFactory.CreateBall(effectObject, skill.role, MissionManager.GetShootPoint(skill.role));
			ball.attack = skill.role.property.attack.bigValue.Multiply(attack);
			ball.criticalChance = skill.role.property.criticalChance.value + criticalChance;
			ball.criticalDamage = skill.role.property.criticalDamage.value + criticalDamage;
			ball.life = int.MaxValue;
			ball.onCollisionPart.AddListener(delegate (BallCollision bc)
			{
				onHitBody?.Invoke(bc.part.body);
			});
		}
	}
}
