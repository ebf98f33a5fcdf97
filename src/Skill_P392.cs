/*
 * Fire-fist skills. Skill_P392_1 fires SE.boom at the struck body on attack hits, and every body
 * the boom reaches is knocked back by SE.repelBlast and may be burned by SE.fireBlast.
 * Skill_P392_2 feeds "criticalChance", "criticalDamage" and "firepr" into skill "P392_1".
 * Skill_P392_3 configures SE.attack and SE.defense. On an attack hit, Skill_P392_4 turns on a
 * cycle loop that sends a boom at a random body from bodyList every 0.2 seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Skill_P392_1 : MeleeSkill
{
	public new static string Name
	{
		get
		{
			return "火猫神拳";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"攻击有",
				this.K(K_AttackHitPR).value.P().T(),
				"的概率对目标打出强力一拳，",
				this.SE.boom.tip,
				"，同时大幅度击退敌人并",
				Buff.E(BuffEffectType.Stun),
				this.K("Stun").value.T(),
				"秒"
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.fire = 1;
		this.K(K_AttackHitPR).baseValueLevelList.Adds(new float[]
		{
			0.35f,
			0.4f,
			0.45f,
			0.5f
		});
		// These base values are 0; Skill_P392_2 targets the same keys of "P392_1".
		this.K("criticalChance").baseValue = 0f;
		this.K("criticalDamage").baseValue = 0f;
		this.K("firepr").baseValue = 0f;
		this.K("Stun").baseValue = 2f;
		this.SE.fireBlast.Init(0f, 5f, 0.2f, 0.5f);
		// The stun time passed to repelBlast is read from K("Stun") once, here.
		this.SE.repelBlast.Init(0f, this.K("Stun").value, 40f);
		this.SE.repelBlast.SetStun(1f);
		// The crit arguments are floats read once, here, so values added later reach the boom only
		// when PropertyHandle runs again.
		this.SE.boom.Init(4f, 1f + (float)this.level * 0.5f, this.K("criticalChance").value, this.K("criticalDamage").value);
		this.SE.boom.effectObject = Effect.Boxing;
		this.SE.boom.onHitBodys = delegate(List<Body> list)
		{
			foreach (Body body in list)
			{
				this.SE.repelBlast.Use(body);
				// Unlike the crit values, "firepr" is read at hit time for each body.
				if ((this.K("firepr").value).R())
				{
					this.SE.fireBlast.Use(body);
				}
			}
		};
	}

	protected override void AttackHit(HurtData data)
	{
		this.SE.boom.Use(data.sufferBody.effectPoint);
	}
}
public class Skill_P392_2 : Skill
{
	public new static string Name
	{
		get
		{
			return "愤怒一拳";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"火拳暴击率提高",
				this.K("criticalChance").value.P().T(),
				"，暴击伤害提高",
				this.K("criticalDamage").value.P().T(),
				"，有",
				this.K("firepr").value.P().T(),
				"的概率施加",
				Buff.E(BuffEffectType.Burning)
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.SetSkillProperty("P392_1", "criticalChance", (float)this.level * 0.1f, false);
		this.SetSkillProperty("P392_1", "criticalDamage", (float)this.level * 0.5f, false);
		// The burn chance is capped at 1: level 4 gives 0.8, and level 5 or higher gives 1.
		this.SetSkillProperty("P392_1", "firepr", ((float)this.level * 0.2f <= 1f) ? ((float)this.level * 0.2f) : 1f, false);
	}
}
public class Skill_P392_3 : Skill
{
	public new static string Name
	{
		get
		{
			return "火猫降临";
		}
	}

	public override string valueTips
	{
		get
		{
			return this.SE.attack.tip + "\n" + this.SE.defense.tip;
		}
	}

	protected override void PropertyHandle()
	{
		this.SE.attack.Init((float)this.level * 0.1f + 0.3f, 0f, 0f, 0.2f, 0);
		this.SE.defense.Init(0.2f + (float)this.level * 0.1f, 0f, 0.4f, 0f, 0.1f + (float)this.level * 0.05f);
		this.SE.attack.Use();
		this.SE.defense.Use();
	}
}
public class Skill_P392_4 : MeleeSkill
{
	public new static string Name
	{
		get
		{
			return "乱拳出击";
		}
	}

	public override string valueTips
	{
		get
		{
			return string.Concat(new string[]
			{
				"攻击有",
				this.K(K_AttackHitPR).value.P().T(),
				"的快速出",
				this.K("amount").value.T(),
				"拳打击随机目标，",
				this.cooldownTip
			});
		}
	}

	protected override void PropertyHandle()
	{
		this.fire = 1;
		this.K(K_Cooldown).baseValueLevelList.Adds(new float[]
		{
			12f,
			12f,
			11f,
			11f,
			9f,
			8f
		});
		this.K(K_AttackHitPR).baseValue = 0.4f;
		this.K("amount").baseValue = 9f + (float)this.level;
		// cycleCount is the amount plus three per level. For example, with the base amount at
		// level 2, it is 11 + 6 = 17, with cycleTime 0.2 seconds.
		this.cycleCount = (int)this.K("amount").value + this.level * 3;
		this.cycleTime = 0.2f;
		this.SE.repelBlast.Init(0f, 2f, 40f);
		this.SE.repelBlast.SetStun(1f);
		this.SE.boom.Init(4f, (float)this.level * 0.4f + 0.6f, 0f, 0f);
		this.SE.boom.effectObject = Effect.Boxing;
		this.SE.boom.onHitBodys = delegate(List<Body> list)
		{
			foreach (Body body in list)
			{
				this.SE.repelBlast.Use(body);
			}
		};
	}

	protected override void AttackHit(HurtData data)
	{
		this.Use();
	}

	protected override void UseHandle()
	{
		// UseHandle only turns the loop on; the booms themselves come from CycleLoop.
		this.isCycleLoop = true;
	}

	protected override void CycleLoop()
	{
		// A tick with no bodies does nothing, so an empty list is never indexed.
		if (this.bodyList.Count > 0)
		{
			this.SE.boom.Use(this.bodyList[UnityEngine.Random.Range(0, this.bodyList.Count)].effectPoint);
		}
	}
}
