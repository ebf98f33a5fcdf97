/*
 * Adds HP regeneration as a role property at level * 4, so level 3 gives 12. When OnSelfDodge
 * fires, it rolls Pr, with a base of 0.05, to heal a tenth of max HP.
 */
using System.Numerics;
using UnityEngine;


public class Skill_10012 : Skill
{
	public static string Name
	{
		get
		{
			return "青树风";
		}
	}

	public override string valueTips
	{
		get
		{
			return "每秒增加HP回复" + S(K("cureHP").value) + "，被攻击减少血量时，有" + S(K("Pr").value.P(100)) + "概率回复生命上限的" + S("10%");
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("cureHP", level * 4);
		K("Pr").baseValue = 0.05f;
	}

	protected override void OnSelfDodge(HurtData data)
	{
		if(K("Pr").value.R())
		{
			role.mainBody.SetHP(role.mainBody.hp + BigIntegerUtils.Multiply(role.mainBody.hpMax, 0.1f));
		}
	}
}
