/*
 * Drives the base class cycle. Use switches it on with interval as the period and amount as the
 * count. Each CycleLoop call spawns the Effect.EarthQuake object at a random bottom spot of the
 * skill rect and hurts Monster-layer bodies within radius of it.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class EarthquakeSkillEffector : SkillEffector
	{
		float value;
		float interval;
		float amount;
		float radius;

		public override string tip
		{
			get
			{
				return "随机对屏幕下方一块区域造成" + value.P().T() + skill.hurtElement.E + "伤害";
			}
		}

		public void Init(float value, float interval, float amount)
		{
			this.value = value;
			this.interval = interval;
			this.amount = amount;
			// The radius is fixed at 14 and serves as both the effect scale and the hurt radius.
			radius = 14f;
		}

		GameObject effect;
		public void Use()
		{
			isCycleLoop = true;
			cycleTime = interval;
			// The cast truncates, so an amount of 2.9 gives 2 cycles.
			cycleCount = (int)amount;
		}

		protected override void CycleLoop()
		{
			effect = ObjectProp.Instantiate(Effect.EarthQuake, skill.skillRect, "");
			effect.transform.localPosition = Extension.RandomBottom(skill.skillRect);
			effect.transform.localScale = new Vector3(radius, radius, radius);
			effect.AddComponent<ParticleAutoDestruction>();
			skill.Hurt(effect.transform.position, radius, 1 << LayerMask.NameToLayer("Monster"), value, 0f, 0f);
		}

		public override void DestroyEvent()
		{
			base.DestroyEvent();
			isCycleLoop = false;
		}
	}
}
