/*
 * Four skills each compute their numbers from level in PropertyHandle, and three of them hook one
 * combat callback. Skill_P365_1 counts its attack hits and fires SE.boom at the struck body every
 * K("amount") hits. Skill_P365_2 scales the attack against bodies that carry a FrozenBuffEffect,
 * and Skill_P365_3 only configures SE.attack and SE.defense. Skill_P365_4 reacts to its owner
 * being hurt: it may raise SE.shield and, while that shield holds, may hit the attacker with
 * SE.iceBlast.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_P365_1 : MeleeSkill
{
	public new static string Name
	{
		get
		{
			return "冰霜爪击";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"每攻击",
				this.K("amount").value.T().ToString(),
				"次会造成一次范围攻击，造成",
				this.K("attact").value.P().T(),
				this.hurtElement.E,
				"伤害"
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.ice = 1;
		this.K(K_AttackHitPR).baseValue = 1f;
		this.K("attact").baseValue = (float)this.level * 1f + 1f;
		this.K("amount").baseValue = 3f;
		this.SE.boom.Init(5f, (float)this.level, 0f, 0f);
		this.SE.boom.effectObject = Effect.IceBoom1;
	}

	protected override void AttackHit(HurtData data)
	{
		// The counter is shared across all targets. With the base "amount" of 3, the boom fires on
		// hits 3, 6, 9 and so on, because the reset to 0 restarts the count.
		this.amount++;
		if (this.amount >= this.K("amount").value)
		{
			this.SE.boom.Use(data.sufferBody.effectPoint);
			this.amount = 0;
		}
	}

	/// <summary>
	/// Hits counted since the last boom; PropertyHandle leaves it untouched.
	/// </summary>
	private int amount;
}
public class Skill_P365_2 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "冰冻打击";
		}
	}

	public override string valueTips
	{
		get
		{
			return "对冰冻的敌人造成伤害提高" + this.K("rate").value.P().T();
		}
	}

	protected override void PropertyHandle()
	{
		// At level 1 the base rate is 4.5.
		this.K("rate").baseValue = (float)this.level + 3.5f;
	}

	protected override void OnHurtBody(HurtData data)
	{
		if (Buff.HasBuffEffect(data.sufferBody.role, typeof(FrozenBuffEffect)))
		{
			data.attack = data.attack.M(this.K("rate").value);
		}
	}
}
public class Skill_P365_3 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "冰冻皮肤";
		}
	}

	public override string valueTips
	{
		get
		{
			return this.SE.defense.tip ?? "";
		}
	}

	protected override void PropertyHandle()
	{
		this.SE.attack.Init(0f, 0f, 0f, (float)this.level * 0.15f + 0.1f, 0);
		this.SE.attack.Use();
		this.SE.defense.Init((float)this.level * 0.1f + 0.2f, (float)this.level * 10f, 0f, 0f, 0f);
		this.SE.defense.Element(0f, 0.4f, 0f, 0.4f, 0f);
		this.SE.defense.Use();
	}
}
public class Skill_P365_4 : Skill
{
	public new static string Name
	{
		get
		{
			return "寒冰护体";
		}
	}

	public override string valueTips
	{
		get
		{
			return "受到伤害时有" + this.K("pr").value.P().T() + "的概率获得一个最大生命值" + this.K("rate").value.P().T() + "的护盾，在护盾持续期间受到攻击有" + this.K("hitpr").value.P().T() + "的概率对攻击者造成" + this.K("attack").value.P().T() + "的" + this.hurtElement.E + "伤害同时冰冻" + this.K("time").value.T() + "秒";
		}
	}

	protected override void PropertyHandle()
	{
		this.ice = 1;
		this.K("pr").baseValue = 0.01f * (float)this.level;
		this.K("hitpr").baseValue = 0.01f;
		this.K("attack").baseValue = (float)this.level * 0.1f + 0.5f;
		this.K("time").baseValue = 3f;
		this.K("rate").baseValue = (float)this.level * 0.05f + 0.25f;
		// The iceBlast arguments are read from K("attack") and K("time") at the moment
		// PropertyHandle runs.
		this.SE.iceBlast.Init(this.K("attack").value, this.K("time").value, 0f);
		this.SE.iceBlast.SetFrozen(1f);
	}

	protected override void OnSelfHurt(HurtData data)
	{
		if ((this.K("pr").value).R())
		{
			this.SE.shield.Init(this.role.mainBody.hpMax.M(this.K("rate").value), 10f);
			this.SE.shield.effectObject = Effect.IceShield1;
			this.SE.shield.Use();
		}
		// This check comes after the shield step, so a shield raised by this same hit can already
		// let the attacker be struck.
		if (this.SE.shield.HasBuff() && (this.K("hitpr").value).R())
		{
			this.SE.iceBlast.Use(data.attackRole.mainBody);
		}
	}
}
