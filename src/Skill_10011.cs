/*
 * Grants dodge through a role property: level 4 gives 4 * 0.05 = 0.2.
 */
using System.Numerics;
using UnityEngine;

public class Skill_10011 : BallSkill
{
	public static string Name
	{
		get
		{
			return "闪避";
		}
	}

	public override string valueTips
	{
		get
		{
			return "有" + S(K("dodge").value.P(100)) + "的概率闪避怪物的伤害";
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("dodge", level * 0.05f);
	}
}
