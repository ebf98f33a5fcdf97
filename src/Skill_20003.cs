/*
 * Critical damage upgrade with a maximum level of 3. The bonus is level * 0.5 + 0.5, so level 1
 * adds 1.0 and level 3 adds 2.0.
 */
using System.Numerics;
using UnityEngine;

public class Skill_20003 : BallSkill
{
	public static string Name
	{
		get
		{
			return "暴击伤害";
		}
	}

	public override string valueTips
	{
		get
		{
			return "暴击伤害增加" + S(K("criticalDamage").value.P(100));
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
		SetRoleProperty("criticalDamage", level * 0.5f + 0.5f, true);
	}
}
