/*
 * Plays a fixed slash effect at a point inside the skill rect. After delay seconds, it hurts
 * Monster-layer bodies within 8 units of that effect with value and no critical bonus.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class DrawSwordSkillEffector : SkillEffector
	{
		float value;
		float delay;

		public override string tip
		{
			get 
			{
				return "对目标区域进行一次快速攻击，"+(delay == 0f ? "" : delay.T() + "秒后") +"对目标区域造成" + value.P().T() + "的" + skill.hurtElement.E + "伤害";
			}
		}

		public void Init(float value, float delay)
		{
			this.value = value;
			this.delay = delay;
		}

		GameObject effect;
		public void Use(Vector3 v)
		{
			effect = ObjectProp.Instantiate("Effect/Skill/Dark/yishan", skill.skillRect, "");
			effect.transform.localPosition = v;
			effect.AddComponent<ParticleAutoDestruction>();
			// EffectHandle reads the effect field when it runs, so it hits around the object from
			// the latest Use.
			MethodExeTool.Invoke(EffectHandle, delay, 1);
		}

		void EffectHandle()
		{
			skill.Hurt(effect.transform.position, 8f, 1 << LayerMask.NameToLayer("Monster"), value, 0f, 0f);
		}
	}
}
