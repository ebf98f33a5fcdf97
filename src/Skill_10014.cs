/*
 * Raises the role's critical damage by level * 0.3, so level 2 adds 0.6.
 */
using System.Numerics;
using UnityEngine;


public class Skill_10014 : Skill
{
	public static string Name
	{
		get
		{
			return "暴击伤害提升";
		}
	}

	public override string valueTips
	{
		get
		{
			return "暴击伤害增加" + S(K("criticalDamage").value.P(100));
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("criticalDamage", level * 0.3f, true);
	}
}
