/*
 * Four fire skills. Skill_P380_1 applies SE.fireBlast to each body its ball hits, and Skill_P380_2
 * is a halo that gives allies "attack" and "fireAttack". Skill_P380_3 sets up SE.attack.
 * Skill_P380_4 picks a random body from bodyList and attaches a P380_4 component; that component
 * shows a warning effect, destroys itself after two seconds, and fires SE.boom at the body from
 * OnDestroy.
 */
using System;
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_P380_1 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "火球吐息";
		}
	}

	public override string valueTips
	{
		get
		{
			return "攻击对触碰的敌人" + this.SE.fireBlast.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.fire = 1;
		this.effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
		this.K(K_BallShootPR).baseValue = 1f;
		this.K(K_BallHitPR).baseValue = 1f;
		this.SE.fireBlast.Init((float)this.level * 0.25f + 1f, 3f, 0.5f, 0.5f);
	}

	protected override void BallHit(Body body, Ball ball)
	{
		this.SE.fireBlast.Use(body);
	}
}
public class Skill_P380_2 : HaloSkill
{
	public new static string Name
	{
		get
		{
			return "火焰领域";
		}
	}

	public override string valueTips
	{
		get
		{
			return "所有友方攻击力增加" + this.S(this.K("all_attack").value.P()) + "，火焰伤害增加" + this.S(this.K("fire").value.P());
		}
	}

	protected override void PropertyHandle()
	{
		this.K("all_attack").baseValue = 0.15f + (float)this.level * 0.05f;
		this.K("fire").baseValue = 0.25f + (float)this.level * 0.05f;
		this.K(this.haloType).baseValue = 123f;
		// The halo type is set before base.PropertyHandle is called. At level 1, "all_attack" is
		// 0.2 and "fire" is 0.3.
		base.PropertyHandle();
	}

	protected override void UpdateBuff(BuffController buffController)
	{
		this.haloBuff = new Buff(this, this.delTime);
		this.haloBuff.id = this.uniqueID + "_" + this.id;
		this.haloBuff.SetProperty("attack", this.K("all_attack").value, true);
		this.haloBuff.SetProperty("fireAttack", this.K("fire").value, true);
		buffController.AddBuff(this.haloBuff);
	}
}
public class Skill_P380_3 : Skill
{
	public new static string Name
	{
		get
		{
			return "火鸟之力";
		}
	}

	public override string valueTips
	{
		get
		{
			return this.SE.attack.tip + "\n" + this.SE.defense.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.SE.attack.Init(0f, 0.2f, 0.8f, 0f, 0);
		this.SE.attack.Element(0f, (float)this.level * 0.2f, 0f, 0f);
		this.SE.attack.Use();
	}
}
public class Skill_P380_4 : Skill
{
	public new static string Name
	{
		get
		{
			return "熔岩爆裂";
		}
	}

	public override string valueTips
	{
		get
		{
			return "将熔炎注入随机敌人体内2秒后发生爆炸，" + this.SE.boom.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.fire = 1;
		this.autoUse = true;
		this.K(K_Cooldown).baseValueLevelList.Adds(new float[]
		{
			10f,
			9f,
			8f,
			7f
		});
		this.K("radius").baseValueLevelList.Adds(new float[]
		{
			10f,
			11f,
			12f,
			13f
		});
		this.SE.boom.Init(this.K("radius").value, (float)this.level * 0.5f + 1f, 0f, 0f);
		this.SE.boom.effectObject = Effect.FireBoom5_2;
	}

	protected override void UseHandle()
	{
		// An empty bodyList returns early, because indexing it below would throw.
		if (this.bodyList.Count == 0)
		{
			return;
		}
		Body body = this.bodyList[UnityEngine.Random.Range(0, this.bodyList.Count)];
		body.gameObject.AddComponent<Skill_P380_4.P380_4>().Init(2f, body, this.SE.boom);
	}

	/// <summary>
	/// Delayed detonation. Because the explosion sits in OnDestroy, it also goes off if the
	/// component or its GameObject is destroyed before the timer ends, not only when Over runs.
	/// </summary>
	private class P380_4 : MonoBehaviour
	{
		public void Init(float time, Body body, BoomSkillEffector bse)
		{
			this.boom = bse;
			this.body = body;
			Effect.CreateEffect(Effect.FireBoom5_1, body.role.gameObject).AddComponent<ParticleAutoDestruction>();
			// Invoke runs Over after time seconds; UseHandle passes 2.
			base.Invoke("Over", time);
		}

		private void Over()
		{
			UnityEngine.Object.Destroy(this);
		}

		private void OnDestroy()
		{
			this.boom.Use(this.body.effectPoint);
		}

		private Body body;

		private BoomSkillEffector boom;
	}
}
