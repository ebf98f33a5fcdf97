/*
 * Heals bodies by an amount taken from the caster's main body hpMax through M with attack, so
 * every target receives the same amount. The list overload heals each body, then fires onHitBodys
 * and onEnd once, even for an empty list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class HealingSelfSkillEffector : SkillEffector
	{
		float attack;

		public override string tip
		{
			get
			{
				return "回复" + attack.P().T() + "攻击的生命值";
			}
		}

		public void Init(float attack)
		{
			this.attack = attack;
		}

		public void Use(Body body)
		{
			skill.Treatment(body, skill.role.mainBody.hpMax.M(attack), 0f, 0f);
			Effect.CreateEffect(effectObject, body.role.gameObject).AddComponent<ParticleAutoDestruction>();
			onHitBody?.Invoke(body);
		}

		public void Use(List<Body> bodys)
		{
			foreach (Body body in bodys)
			{
				Use(body);
			}
			onHitBodys?.Invoke(bodys);
			onEnd?.Invoke();
		}
	}
}
