/*
 * Chain lightning on ball hits. BallHit creates a LightningChainEffect for the struck body and
 * keeps it in list, and Loop advances every stored chain each tick. Each hop of a chain calls
 * OnLightningChainHit to deal damage, and the chain's onEnd listener takes it back out of list.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;


public class Skill_10007 : BallSkill
{
	/// <summary>
	/// Holds chains that are still running; entries leave only through their onEnd listener.
	/// </summary>
	private List<LightningChainEffect> list = new List<LightningChainEffect>();

	public static string Name
	{
		get
		{
			return "闪电之力";
		}
	}

	public override string simpleTips
	{
		get
		{
			return "对触碰的敌人释放闪电链";
		}
	}

	public override string valueTips
	{
		get
		{
			return "每次击中敌人都" + S(K(K_BallHitPR).value.P(100)) + "的几率施放闪电链,弹射" + S(K("LinksCount").value) + "次,造成" + S(K(_K.AttackRate.ToString()).value.P(100)) + "英雄攻击伤害,伤害衰减" + S(K("Reduction").value.P(100));
		}
	}

	protected override void PropertyHandle()
	{
		K(_K.AttackRate.ToString()).baseValue = 0.5f + level * 0.1f;
		K("LinksCount").baseValue = 5;
		K("ChainHitPr").baseValue = 0;
		K("Reduction").baseValue = 0.3f;
		K(K_BallHitPR).baseValue = 0.02f;
		effectURL = "Stage/Missile/Ball/Skill3001BallPreb";
	}

	protected override void BallHit(Body body, Ball ball)
	{
		LightningChainEffect lightningChainEffect = new LightningChainEffect();
		lightningChainEffect.SetBody(body, (int)K("LinksCount").value);
		lightningChainEffect.onHit.AddListener(OnLightningChainHit);
		lightningChainEffect.onEnd.AddListener(delegate (LightningChainEffect value)
		{
			list.Remove(value);
		});
		list.Add(lightningChainEffect);
	}

	protected override void Loop()
	{
		for (int i = 0; i < list.Count; i++)
		{
			list[i].Update();
		}
	}

	private void OnLightningChainHit(Body body, int count)
	{
		// The damage factor is (1 - Reduction) raised to the hop count. With 0.3, count 2 gives
		// 0.7 * 0.7 = 0.49.
		base.Hurt(body, Mathf.Pow(1f - K("Reduction").value, count));
	}
}
