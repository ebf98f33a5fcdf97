/*
 * Four skills set their numbers from level in PropertyHandle. Skill_P369_1 applies SE.stun to a
 * body its ball hits. Skill_P369_2 only fills "multipleAttacksRate" and "multipleAttacksCount",
 * and Skill_P369_3 configures SE.attack and SE.defense. Skill_P369_4 adds its level to the role's
 * "ballLife".
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_P369_1 : BallSkill
{
	public new static string Name
	{
		get
		{
			return "奶牛重击";
		}
	}

	public override string valueTips
	{
		get
		{
			return "攻击有" + this.S(this.K(K_BallHitPR).value.P().T()) + this.SE.stun.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.K(K_BallHitPR).baseValueLevelList.Adds(new float[]
		{
			0.7f,
			0.8f,
			0.9f,
			1f
		});
		// At level 2 the stun gets attack 0.4 and time 3; both values are read once, here, when
		// SE.stun is initialised.
		this.K("attack").baseValue = (float)this.level * 0.2f;
		this.K("time").baseValue = 2f + (float)this.level * 0.5f;
		this.SE.stun.Init(this.K("attack").value, this.K("time").value);
	}

	protected override void BallHit(Body body, Ball ball)
	{
		this.SE.stun.Use(body);
	}
}
public class Skill_P369_2 : MultipleAttacksSkill
{
	public new static string Name
	{
		get
		{
			return "多重攻击";
		}
	}

	public override string valueTips
	{
		get
		{
			return "攻击有" + this.S(this.K("multipleAttacksRate").value.P().T()) + "额外触发" + this.S(this.K("multipleAttacksCount").value.T()) + "个球";
		}
	}

	protected override void PropertyHandle()
	{
		// The rate grows 0.02 per level from 0.18, so level 1 gives 0.2 and level 6 gives 0.3.
		this.K("multipleAttacksRate").baseValue = (float)this.level * 0.02f + 0.18f;
		this.K("multipleAttacksCount").baseValueLevelList.Adds(new float[]
		{
			1f,
			1f,
			2f,
			2f,
			3f,
			4f
		});
	}
}
public class Skill_P369_3 : Skill
{
	public new static string Name
	{
		get
		{
			return "奶牛翻身";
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
		this.SE.attack.Init((float)this.level * 0.2f + 0.3f, 0.5f, 1f, 0f, 0);
		this.SE.attack.Element(0f, 0f, 0f, 0f);
		this.SE.attack.Use();
		this.SE.defense.Init((float)this.level * 0.2f + 0.5f, 0f, 0f, 0f, 0f);
		this.SE.defense.Use();
	}
}
public class Skill_P369_4 : Skill
{
	public new static string Name
	{
		get
		{
			return "奶牛梦想";
		}
	}

	public override string valueTips
	{
		get
		{
			return "球的生命值提高" + this.K("ballLife").value.T();
		}
	}

	protected override void PropertyHandle()
	{
		// Adds the skill's level to the role's "ballLife", for example 3 at level 3.
		this.SetRoleProperty("ballLife", (float)this.level, false);
	}
}
