/*
 * Restores mana when a monster dies: MonsterDead adds the Mp value straight onto the role's mp
 * controller.
 */
using System.Numerics;
using UnityEngine;


public class Skill_10003 : BallProduceSkill
{
	public static string Name
	{
		get
		{
			return "魔法球";
		}
	}

	public override string valueTips
	{
		get
		{
			return "怪物死亡后有" + S(K(K_MonsterDeadPR).value.P(100)) + "几率回复" + S(K("Mp").value) + "MP";
		}
	}

	protected override void PropertyHandle()
	{
		K(K_MonsterDeadPR).baseValue = 0.05f;
		// Grows with the triangular number of the level: level 3 gives 0.5 + 0.5 * 3 = 2.
		K("Mp").baseValue = 0.5f + 0.5f * ((float)this.level * ((float)this.level - 1f) / 2f);
		K(K_Cooldown).baseValue = 0.5f;
	}

	protected override void MonsterDead(HurtData data)
	{
		role.mpController.mp += K("Mp").value;
	}
}
