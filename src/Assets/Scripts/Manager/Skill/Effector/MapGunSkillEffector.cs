/*
 * Use shows the effect object at v, scaled to 30. It then hurts every body in the inherited
 * bodyList with attack and both critical bonuses, and forwards the resulting damage data through
 * onHurtDatas. The tooltip leaves out any critical bonus that is zero.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class MapGunSkillEffector : SkillEffector
	{
		private float attack;
		private float criticalChance;
		private float criticalDamage;

		public override string tip
		{
			get
			{
				return "对所有敌人造成" + attack.P().T() + "的攻击"+skill.hurtElement.E+"伤害，"
					+ (criticalChance == 0 ? "" : "暴击率提高" + criticalChance.P().T() + "，")
					+ (criticalDamage == 0 ? "" : "暴击伤害提高" + criticalDamage.P().T() + "，").TrimEnd('，');
			}
		}

		public void Init(float attack, float criticalChance, float criticalDamage)
		{
			this.attack = attack;
			this.criticalChance = criticalChance;
			this.criticalDamage = criticalDamage;
		}

		public void Use(Vector3 v)
		{
			CreateEffect(effectObject, v, 0.5f).transform.localScale = new Vector3(30,30,30);
			var damageDatas = skill.Hurt(bodyList, attack, criticalChance, criticalDamage);
			onHurtDatas?.Invoke(damageDatas);
		}
	}
}
