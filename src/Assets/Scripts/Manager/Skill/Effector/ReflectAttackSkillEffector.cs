/*
 * Use hurts the attacker's main body from a HurtData, using that hit's attack passed through
 * Multiply with attack and no critical bonus.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class ReflectAttackSkillEffector : SkillEffector
	{
		private float attack;

		public override string tip
		{
			get
			{
				return "反弹受到"+skill.hurtElement.E+"伤害的"+attack.P().T()+"给攻击者";
			}
		}

		public void Init(float attack)
		{
			this.attack = attack;
		}

		public void Use(HurtData data)
		{
			skill.Hurt(data.attackRole.mainBody, data.attack.Multiply(attack), 0f, 0f);
		}
	}
}
