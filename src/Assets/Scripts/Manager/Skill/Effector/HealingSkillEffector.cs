/*
 * Heals bodies by a flat BigInteger amount and spawns the effect object on each healed role. The
 * list overload heals each body in order, then fires onHitBodys and onEnd once, even when the list
 * is empty.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class HealingSkillEffector : SkillEffector
	{
		BigInteger attack;

		public override string tip
		{
			get
			{
				return "回复" + attack.Counting().T() + "点生命值";
			}
		}

		public void Init(BigInteger attack)
		{
			this.attack = attack;
		}

		public void Use(Body body)
		{
			skill.Treatment(body, attack, 0f, 0f);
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
