/*
 * Each Use starts a LightningChainEffect on a body with count bounces. Update ticks every live
 * chain, each body a chain reports is hurt, and a chain leaves list when it ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Assets.Scripts.Manager.Skill.Effector
{
	public class LightningChainSkillEffector : SkillEffector
	{
		float offset;
		int count;
		float attack;

		public override string tip
		{
			get
			{
				return "造成" + attack.P().T() + skill.hurtElement.E + "伤害弹跳" + count.T() + "次" + (offset == 0 ? "" : ",每次弹跳" + skill.hurtElement.E + "伤害" + (offset < 0 ? "减少" : "增加") + offset.P().T());
			}
		}

		public void Init(int count , float offset, float attack)
		{
			this.count = count;
			this.offset = offset;
			this.attack = attack;
		}

		List<LightningChainEffect> list = new List<LightningChainEffect>();

		public void Use(Body body)
		{
			LightningChainEffect lightningChain = new LightningChainEffect();
			lightningChain.SetBody(body, count);
			lightningChain.onHit.AddListener(OnLightningChainHit);
			lightningChain.onEnd.AddListener(delegate (LightningChainEffect value)
			{
				list.Remove(value);
			});
			list.Add(lightningChain);
		}

		public override void Update()
		{
			// An index loop, unlike foreach, does not throw when list changes during the loop.
			for (int j = 0; j < list.Count; j++)
			{
				list[j].Update();
			}
		}

		void OnLightningChainHit(Body body, int count)
		{
			// Damage scales by (1 + offset) raised to the count sent with the hit. For example,
			// attack 1, offset -0.2 and count 2 give 0.64.
			skill.Hurt(body, attack * Mathf.Pow(1+offset,count), 0f, 0f);
			onHitBody?.Invoke(body);
		}
	}
}
