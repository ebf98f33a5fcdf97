/*
 * Two melee skills are defined here. Skill_P294_3 sets up SE.attack and SE.defense from its level
 * and shows the defense tip. Skill_P294_4 writes a level-scaled "armor" value into skill "P294_1"
 * and shows that value.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;
using UnityEngine.UI;

public class Skill_P294_3 : MeleeSkill
{
	public new static string Name
	{
		get
		{
			return "恐怖身躯";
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
		this.SE.attack.Init((float)this.level * 0.15f + 0.2f, (float)this.level * 0.05f, (float)this.level * 0.3f, (float)this.level * 0.1f + 0.1f, 0);
		this.SE.attack.Element(2f, 0.4f, 0f, 0f);
		this.SE.attack.Use();
		// Several defense arguments scale with level: at level 2 the first is 0.3 and the second
		// is 10.
		this.SE.defense.Init((float)this.level * 0.1f + 0.1f, (float)(this.level * 5), 0.6f, 0f, 0f);
		this.SE.defense.Element((float)(this.level * 2), 0f, 0f, 0f, 0f);
		this.SE.defense.Cure(0f, 0.3f);
		this.SE.defense.Use();
	}
}
public class Skill_P294_4 : MeleeSkill
{
	public new static string Name
	{
		get
		{
			return "恐惧怒吼";
		}
	}

	public override string valueTips
	{
		get
		{
			return Skill_P294_1.Name + this.S((this.K("armor").value).T()) + "防御";
		}
	}

	protected override void PropertyHandle()
	{
		this.SetSkillProperty("P294_1", "armor", (float)this.level * -5f - 15f, false);
	}
}
