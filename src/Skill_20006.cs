/*
 * Freezing hit. BallHurt deals a hit at the AttackRate value, then adds to the suffering body's
 * role a frozen buff that also carries sufferAttack.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;


public class Skill_20006 : BallSkill
{
	public static string Name
	{
		get
		{
			return "冰冻";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"攻击造成",
				S(K("SufferAttack").value.P(100)),
				"伤害，有",
				S(K(K_BallHitPR).value.P(100)),
				"概率使敌人完全冰冻,停止行动",
				S(K("Time").value),
				"秒"
			});
		}
	}

	protected override void PropertyHandle()
	{
		K(K_BallHurtPR).baseValue = 1;
		K("SufferAttack").baseValue = level * 0.2f;
		// Freeze time and sufferAttack both scale at 0.2 per level, so level 3 gives 0.6 seconds
		// and 0.6.
		K("Time").baseValue = level * 0.2f;
	}

	protected override void BallHurt(HurtData data)
	{
		Hurt(data.sufferBody, K(_K.AttackRate.ToString()).value);
		Buff buff = new Buff(this, K("Time").value);
		buff.id = uniqueID + "_" + id;
		buff.SetFrozen();
		buff.SetProperty("sufferAttack", K("SufferAttack").value);
		// This buff goes on the role's buff controller, not the body's.
		data.sufferBody.role.buffController.AddBuff(buff);
	}
}
