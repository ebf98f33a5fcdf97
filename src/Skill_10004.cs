/*
 * Fire burst when a ball kills a body. BallKill spawns a FireBoom1 effect at the body's effect
 * point, scales it by Radius and lets ParticleAutoDestruction remove it. It then hurts monsters
 * around the effect's world position.
 */
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;


public class Skill_10004 : BallProduceSkill
{
	public static string Name
	{
		get
		{
			return "火体遗言";
		}
	}

	public override string valueTips
	{
		get
		{
			return "怪物死亡后有" + S(K(K_BallKillPR).value.P(100)) + "几率爆炸,对周围造成" + S(K(_K.AttackRate.ToString()).value.P(100)) + "英雄攻击伤害";
		}
	}

	protected override void PropertyHandle()
	{
		K(K_BallKillPR).baseValue = 0.02f;
		K("Radius").baseValue = 1f;
		// Level 2 gives 2 * 0.2 + 0.3 = 0.7.
		K(_K.AttackRate.ToString()).baseValue = level * 0.2f + 0.3f;
	}

	protected override void BallKill(Body body)
	{
		GameObject gameObject = ObjectProp.Instantiate(Effect.FireBoom1, SceneManager.Instance.effectBox, "");
		gameObject.transform.localPosition = body.effectPoint;
		gameObject.transform.localScale = new Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
		gameObject.AddComponent<ParticleAutoDestruction>();
		// The hurt radius is four times Radius, which is 4 with the base value of 1. The mask
		// holds only the Monster layer bit.
		Hurt(gameObject.transform.position, 4 * K("Radius").value, 1 << LayerMask.NameToLayer("Monster"), K(_K.AttackRate.ToString()).value);
	}
}
