using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	/// <summary>
	/// Aura that hurts monsters within range units of the caster every interval seconds once started.
	/// </summary>
	public class FlameCloakSkillEffector : SkillEffector
	{
		float value;
		float range;
		float interval;

		public override string tip
		{
			get
			{
				return "每" + interval.T() + "秒对周围范围" + range.T() + "的敌人造成" + value.P().T() + "的" + skill.hurtElement.E + "伤害";
			}
		}

		public void Init(float value, float range, float interval = 1f)
		{
			this.value = value;
			this.range = range;
			this.interval = interval;
		}

		Buff buff;
		bool start;
		public void Use()
		{
			if (buff == null)
			{
				// 9999 is the buff duration; the null check keeps repeated Use calls from adding a
				// second buff.
				buff = new Buff(skill, 9999);
				buff.id = skill.uniqueID;
				buff.effectObject = effectObject;
				skill.role.buffController.AddBuff(buff);
			}
			start = true;
		}

		float cycleCurrentTime;
		public override void Update()
		{
			if (!start)
			{
				return;
			}
			cycleCurrentTime += Time.deltaTime;
			if (cycleCurrentTime >= interval)
			{
				// The radius is the configured range, matching the tooltip.
				skill.Hurt(skill.role.transform.position, range, 1 << LayerMask.NameToLayer("Monster"), value, 0f, 0f);
				// Reset to zero, not reduced by interval, so any overshoot is lost and the period
				// drifts a little slower than interval.
				cycleCurrentTime = 0f;
			}
		}
	}
}
