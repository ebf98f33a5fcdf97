/*
 * Four ice skills. Skill_P381_1 applies SE.iceBlast to bodies its ball hits, and Skill_P381_2 is a
 * halo that grants allies "defense" and "iceResistance". Skill_P381_3 configures SE.attack and
 * SE.defense. Skill_P381_4 calls Use when a ball is shot and attaches a P381_4 component to a
 * random body. After 0.3 seconds that component destroys itself, and its OnDestroy fires SE.boom,
 * whose onHitBodys callback may add SE.iceBlast to each body hit.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_P381_1 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "冰球吐息";
		}
	}

	public override string valueTips
	{
		get
		{
			return "攻击对触碰的敌人" + this.SE.iceBlast.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.ice = 1;
		this.effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
		this.K(K_BallShootPR).baseValue = 1f;
		this.K(K_BallHitPR).baseValue = 1f;
		this.K(K_BallDeadPR).baseValue = 1f;
		// The third argument is negative and grows in size with level, for example -1.5 at level
		// 3.
		this.SE.iceBlast.Init((float)this.level * 0.2f, 3f, (float)(-(float)this.level) * 0.5f);
		this.SE.iceBlast.SetFrozen(0.2f);
	}

	protected override void BallHit(Body body, Ball ball)
	{
		this.SE.iceBlast.Use(body);
	}
}
public class Skill_P381_2 : HaloSkill
{
	public new static string Name
	{
		get
		{
			return "冰霜领域";
		}
	}

	public override string valueTips
	{
		get
		{
			return "所有友方防御力增加" + this.S(this.K("defense").value.T()) + "，冰霜抗性增加" + this.S(this.K("iceResistance").value.P().T());
		}
	}

	protected override void PropertyHandle()
	{
		this.K("defense").baseValue = 3f + (float)this.level * 2f;
		this.K("iceResistance").baseValue = 0.2f + (float)this.level * 0.15f;
		this.K(this.haloType).baseValue = 123f;
		base.PropertyHandle();
	}

	protected override void UpdateBuff(BuffController buffController)
	{
		this.haloBuff = new Buff(this, this.delTime);
		this.haloBuff.id = this.uniqueID + "_" + this.id;
		// The two properties use different flags: "defense" is set with false and "iceResistance"
		// with true. At level 1 they are 5 and 0.35.
		this.haloBuff.SetProperty("defense", this.K("defense").value, false);
		this.haloBuff.SetProperty("iceResistance", this.K("iceResistance").value, true);
		buffController.AddBuff(this.haloBuff);
	}
}
public class Skill_P381_3 : Skill
{
	public new static string Name
	{
		get
		{
			return "冰鸟之力";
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
		this.SE.attack.Init(0f, 0.2f, 0.8f, 0f, this.level);
		this.SE.attack.Element(0f, (float)this.level * 0.2f, 0f, 0f);
		this.SE.attack.Use();
		this.SE.defense.Init(0.1f, (float)(this.level * 10), 0f, 0f, 0f);
		this.SE.defense.Element(0f, 0f, 0.5f, 0f, 0f);
		this.SE.defense.Use();
	}
}
public class Skill_P381_4 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "冰霜冲击";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"攻击有",
				this.K(K_BallShootPR).value.P().T(),
				"的概率对随机敌人用冰霜冲击，",
				this.SE.boom.tip,
				"，",
				this.K("pr").value.P().T(),
				"的概率冰冻，",
				this.cooldownTip
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.ice = 1;
		this.K(K_BallShootPR).baseValue = 0.3f;
		this.K(K_Cooldown).baseValueLevelList.Adds(new float[]
		{
			10f,
			9f,
			8f,
			7f,
			6f
		});
		this.K("pr").baseValueLevelList.Adds(new float[]
		{
			0.35f,
			0.45f,
			0.55f,
			0.65f,
			0.75f,
			1f
		});
		this.SE.boom.Init(15f, (float)this.level * 0.2f + 0.8f, 0f, 0f);
		this.SE.boom.effectObject = Effect.IceBlast_2;
		// The K("pr") check is made separately for each body in the list and reads the value when
		// the boom hits, not when PropertyHandle ran. Any number of the hit bodies may get the
		// iceBlast.
		this.SE.boom.onHitBodys = delegate(List<Body> bs)
		{
			foreach (Body body in bs)
			{
				if ((this.K("pr").value).R())
				{
					this.SE.iceBlast.Use(body);
				}
			}
		};
		// The callback only uses SE.iceBlast when the boom hits, so initialising it after the
		// assignment still takes effect before any use.
		this.SE.iceBlast.Init(0f, 3f, 0f);
		this.SE.iceBlast.SetFrozen(1f);
	}

	protected override void BallShoot(BaseBall ball)
	{
		this.Use();
	}

	protected override void UseHandle()
	{
		if (this.bodyList.Count == 0)
		{
			return;
		}
		Body body = this.bodyList[UnityEngine.Random.Range(0, this.bodyList.Count)];
		// The target is marked 0.3 seconds before the blast, shorter than the 2 seconds used by
		// the fire version.
		body.gameObject.AddComponent<Skill_P381_4.P381_4>().Init(0.3f, body, this.SE.boom);
	}

	private class P381_4 : MonoBehaviour
	{
		public void Init(float time, Body body, BoomSkillEffector bse)
		{
			this.boom = bse;
			this.body = body;
			// The IceBlast_1 effect is attached at body.effectPoint rather than at the role's
			// GameObject.
			Effect.CreateEffect(Effect.IceBlast_1, body.effectPoint).AddComponent<ParticleAutoDestruction>();
			base.Invoke("Over", time);
		}

		private void Over()
		{
			UnityEngine.Object.Destroy(this);
		}

		/// <summary>
		/// OnDestroy runs whenever the component is destroyed, so the blast also fires if the
		/// body's GameObject is destroyed first.
		/// </summary>
		private void OnDestroy()
		{
			this.boom.Use(this.body.effectPoint);
		}

		private Body body;

		private BoomSkillEffector boom;
	}
}
