/*
 * Raises the role's critical chance by level * 0.01, so level 5 adds 0.05.
 */
using System.Numerics;
using UnityEngine;

public class Skill_10013 : Skill
{
	public static string Name
	{
		get
		{
			return "暴击概率提升";
		}
	}

	public override string valueTips
	{
		get
		{
			return "暴击率增加" + S(K("criticalChance").value.P(100));
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("criticalChance", level * 0.01f, true);
	}
}
