/*
 * Use spawns a fixed lightning effect at v inside the skill rect. It hurts Monster-layer bodies
 * within 10 units of the effect's first child rather than of v, and keeps that child's position in
 * attackPoint.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class ShockingThunderclapSkillEffector : SkillEffector
	{
		float value;

		public override string tip
		{
			get
			{
				return "劈下一道闪电,对目标区域造成" + value.P().T() + skill.hurtElement.E+"伤害";
			}
		}

		public void Init(float value)
		{
			this.value = value;
		}

		public Vector2 attackPoint;
		public void Use(Vector3 v)
		{
			var effect = ObjectProp.Instantiate("Effect/Skill/Thunder/jinglei/7104", skill.skillRect, "");
			effect.transform.localPosition = v;
			effect.AddComponent<ParticleAutoDestruction>();
			skill.Hurt(effect.transform.GetChild(0).position, 10f, 1 << LayerMask.NameToLayer("Monster"), value, 0f, 0f);
			attackPoint = effect.transform.GetChild(0).position;
		}
	}
}
