/*
 * Use adds a buff set up through SetInjuryFree with value to the caster for time seconds. The buff
 * is keyed by the skill's uniqueID and id joined with an underscore.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class InjuryFreeSkillEffector : SkillEffector
	{
		private float value;
		private float time;

		public override string tip
		{
			get
			{
				return "受到伤害降低"+value.P().T()+"，持续"+time.T()+"秒";
			}
		}

		public void Init(float value, float time)
		{
			this.value = value;
			this.time = time;
		}

		public void Use()
		{
			Buff buff = new Buff(skill, time);
			// An empty effectObject leaves the buff's own effect unset.
			if (effectObject != "")
			{
				buff.effectObject = effectObject;
			}
			buff.id = skill.uniqueID + "_" + skill.id;
			buff.SetInjuryFree(value);
			skill.role.buffController.AddBuff(buff);
		}
	}
}
