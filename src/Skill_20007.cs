/*
 * Raises skillAttack as a role property, with a maximum level of 3. The bonus is level * 0.2 +
 * 0.3, which gives 0.5 at level 1 and 0.9 at level 3.
 */
using System.Numerics;
using UnityEngine;


public class Skill_20007 : Skill
{
	public static string Name
	{
		get
		{
			return "增加技能伤害";
		}
	}

	public override string valueTips
	{
		get
		{
			return "增加技能伤害增加" + S(K(_K.skillAttack.ToString()).value.P(100));
		}
	}

	public override int grade
	{
		get
		{
			return 2;
		}
	}

	public override int maxLevel
	{
		get
		{
			return 3;
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty(_K.skillAttack.ToString(), level * 0.2f + 0.3f, true);
	}
}
