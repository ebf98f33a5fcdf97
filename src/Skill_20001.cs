/*
 * Critical chance upgrade with a maximum level of 5. Each level adds 0.05 through the role
 * property, so the top value is 0.25.
 */
using System.Numerics;
using UnityEngine;

public class Skill_20001 : BallSkill
{
	public static string Name
	{
		get
		{
			return "暴击率";
		}
	}

	public override string valueTips
	{
		get
		{
			return "暴击率增加" + S(K("criticalChance").value.P(100));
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
			return 5;
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("criticalChance", level * 0.05f, true);
	}
}
