/*
 * Four skills. Skill_P379_1 fires SE.split from the owner every K("time") seconds through the
 * cycle loop. Skill_P379_2 raises the attack against targets whose HP ratio is at or above a
 * threshold. Skill_P379_3 configures SE.defense, and Skill_P379_4 sets off SE.boom at the owner
 * when it is dying.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_P379_1 : Skill
{
	public new static string Name
	{
		get
		{
			return "多重火炮";
		}
	}

	public override string valueTips
	{
		get
		{
			return "每" + this.K("time").value.T().ToString() + "秒" + this.SE.split.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.thunder = 1;
		this.K("time").baseValue = 5f;
		this.SE.split.Init(4 + this.level, 0.5f + (float)this.level * 0.2f, 0f, 0f, this.level);
		this.SE.split.effectObject = BallType.SKILL2001;
		// cycleTime copies K("time").value at this moment, so a later change to that key does not
		// update it here.
		this.cycleTime = this.K("time").value;
		this.isCycleLoop = true;
	}

	protected override void CycleLoop()
	{
		this.SE.split.Use(this.role.mainBody.effectPoint);
	}
}
public class Skill_P379_2 : Skill
{
	public new static string Name
	{
		get
		{
			return "弱电分析";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"对生命值高于",
				this.S(this.K("Life").value.P()),
				"的目标额外造成",
				this.S(this.K("AttackRate").value.P()),
				"的",
				this.hurtElement.E,
				"伤害"
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.thunder = 1;
		// The threshold drops 0.05 per level. At level 2 the threshold is 0.6 and the rate is 2.2,
		// so a target with 60% or more of its HP gets its attack passed through M with 2.2.
		this.K("Life").baseValue = 0.7f - (float)this.level * 0.05f;
		this.K("AttackRate").baseValue = (float)this.level * 0.2f + 1.8f;
	}

	protected override void OnHurtBody(HurtData data)
	{
		// The comparison is >=, so a target exactly at the threshold ratio still qualifies.
		if (data.sufferBody.hp.Ratio(data.sufferBody.hpMax) >= this.K("Life").value)
		{
			data.attack = data.attack.M(this.K("AttackRate").value);
		}
	}
}
public class Skill_P379_3 : Skill
{
	public new static string Name
	{
		get
		{
			return "全副武装";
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
		this.SE.defense.Init(0.2f + (float)this.level * 0.1f, 0f, 0.4f, 0f, 0f);
		this.SE.defense.Element((float)this.level + 5f, (float)this.level * 0.1f + 0.1f, (float)this.level * 0.1f + 0.1f, (float)this.level * 0.1f + 0.1f, (float)this.level * 0.1f + 0.1f);
		this.SE.defense.Use();
	}
}
public class Skill_P379_4 : Skill
{
	public new static string Name
	{
		get
		{
			return "自毁程序";
		}
	}

	public override string valueTips
	{
		get
		{
			return "死亡时产生剧烈爆炸，" + this.SE.boom.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.fire = 1;
		this.SE.boom.Init(30f, 7f + (float)this.level, 0f, 0f);
		this.SE.boom.effectObject = Effect.FireBoom4;
	}

	protected override void OnSelfDying(HurtData data)
	{
		this.SE.boom.Use(this.role.mainBody.effectPoint);
	}
}
