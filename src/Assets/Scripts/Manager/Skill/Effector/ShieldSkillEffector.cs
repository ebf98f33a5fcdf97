/*
 * Use gives the caster a buff set through SetShield with value for time seconds, keyed by the
 * skill's uniqueID and showing the effect object. HasBuff checks the caster's buffs for that same
 * key, which tells whether the shield buff is still present.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Numerics;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class ShieldSkillEffector : SkillEffector
	{
		private BigInteger value;
		private float time;

		public override string tip
		{
			get
			{
				return "吸收" + value.Counting().T() + "点" + skill.hurtElement.E + "伤害";
			}
		}

		public void Init(BigInteger value, float time)
		{
			this.value = value;
			this.time = time;
		}

		public void Use()
		{
			Buff buff = new Buff(skill, time);
			buff.id = skill.uniqueID;
			buff.effectObject = effectObject;
			buff.SetShield(value);
			skill.role.buffController.AddBuff(buff);
		}

		public bool HasBuff()
		{
			return skill.role.buffController.HasBuff(skill.uniqueID);
		}
	}
}
