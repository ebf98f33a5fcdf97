/*
 * Infinite-ball skill C513001. PropertyHandle sets its keys and then configures the shared
 * SE.infiniteBall and SE.repelBlast effects; casting only calls SE.infiniteBall.Use. For each body
 * the ball hits, the callback rolls the pr key to trigger the knockback blast and rolls the stun
 * key to trigger a stun. The subclasses rerun the base setup, overwrite cooldown, critical, blast
 * or stun keys, and call Init again on each effect those keys feed. The Skill classes at the end
 * push the same values into C513001 through SetSkillProperty.
 */
#region using

using UnityEngine;

#endregion using

/// <summary>
/// 物理系
/// </summary>
public class Skill_C513001 : BallSkill, IActiveSkill
{
    public new static string Name
    {
        get
        {
            return "无限球";
        }
    }

    public override string valueTips
    {
        get
        {
            return "扔出一个无限生命的球，造成" + S(K("AttackRate").value.P()) + hurtElement.E + "伤害，冷却时间" + S(K(K_Cooldown).value) + "，消耗" + S(K(K_ExpendMp).value);
        }
    }
	
    protected override void PropertyHandle()
    {
        ActiveSkill.SetActive(this);
        K(K_Cooldown).baseValue = 20f;
        // Level 2 trace: attack rate is 0.7 and the mana cost on the next line is 120 × 1.1 = 132.
        K("AttackRate").baseValue = 0.5f + level * 0.1f;
        K(K_ExpendMp).baseValue = 120f * (1f + level * 0.05f);
        K("criticalChance").baseValue = 0f;
        K("criticalDamage").baseValue = 0f;
        K("attackBlast").baseValue = 0;
        K("time").baseValue = 0f;
        K("repel").baseValue = 0;
        K("stun").baseValue = 0;
        K("pr").baseValue = 0;

        // Init receives the values read at this point, not the keys themselves. Any later change
        // to these keys must be followed by another Init call, which is what the subclasses do.
        SE.infiniteBall.Init(K("AttackRate").value, K("criticalChance").value, K("criticalDamage").value);
        SE.infiniteBall.effectObject = BallType.SKILL2006;
        // The lambda reads pr and stun through K on every hit, so later changes to those two keys
        // apply without reassigning onHitBody.
        SE.infiniteBall.onHitBody = x =>
        {
            if (K("pr").value.R()) SE.repelBlast.Use(x);
            if (K("stun").value.R()) SE.repelBlast.UseStun(x);
        };

        SE.repelBlast.Init(K("attackBlast").value, K("time").value, K("repel").value);
        SE.repelBlast.SetStun(K("stun").value);
    }

    protected override void UseHandle()
    {
        SE.infiniteBall.Use();
    }
}

public class Skill_C513101 : Skill_C513001
{
    public new static string Name
    {
        get
        {
            return "无限球II快又强";
        }
    }

    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n暴击率提高" + S(K("criticalChance").value.P()) + "，暴击伤害提高" + S(K("criticalDamage").value.P());
        }
    }

    /// <summary>
    /// base.PropertyHandle sets up the effects before this override changes the keys, so the ball
    /// is set up again once the new values are in place.
    /// </summary>
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Cooldown drops by one second per level, so level 5 gives 15.
        K(K_Cooldown).baseValue = 20 - level;
        K("criticalChance").baseValue = level * 0.02f;
        K("criticalDamage").baseValue = level * 0.2f;
        SE.infiniteBall.Init(K("AttackRate").value, K("criticalChance").value, K("criticalDamage").value);
    }
}

public class Skill_C513201 : Skill_C513001
{
    public new static string Name
    {
        get
        {
            return "无限球II重击晕";
        }
    }

    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n有" + S(K("pr").value.P()) + "的概率击退敌人，额外造成" + S(K("attackBlast").value.P()) + "伤害\n有" + S(K("stun").value.P()) + "的概率使敌人" + Buff.E(BuffEffectType.Stun) + "，持续" + S(K("time").value);
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Level 2 trace: blast 0.4, time 5, stun chance 0.45 and knockback chance 0.07. Repel is 2
        // at every level.
        K("attackBlast").baseValue = level * 0.1f + 0.2f;
        K("time").baseValue = level + 3f;
        K("repel").baseValue = 2f;
        K("stun").baseValue = level * 0.2f + 0.05f;
        K("pr").baseValue = level * 0.01f + 0.05f;
        // Both repelBlast calls are repeated here because base.PropertyHandle made them while all
        // of these keys were still zero.
        SE.repelBlast.Init(K("attackBlast").value, K("time").value, K("repel").value);
        SE.repelBlast.SetStun(K("stun").value);
    }
}

public class Skill_C513301 : Skill_C513001
{
    public new static string Name
    {
        get
        {
            return "无限球III";
        }
    }

    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n暴击率提高" + S(K("criticalChance").value.P()) + "，暴击伤害提高" + S(K("criticalDamage").value.P()) + "\n有" + S(K("pr").value.P()) + "的概率击退敌人，额外造成" + S(K("attackBlast").value.P()) + "伤害\n有" + S(K("stun").value.P()) + "的概率使敌人" + Buff.E(BuffEffectType.Stun) + "，持续" + S(K("time").value);
        }
    }

    protected override void PropertyHandle()
    {
        // Applies the same cooldown and critical formulas as C513101 and the same blast and stun
        // formulas as C513201. It then re-initializes both effects with the new values.
        base.PropertyHandle();
        K(K_Cooldown).baseValue = 20 - level;
        K("criticalChance").baseValue = level * 0.02f;
        K("criticalDamage").baseValue = level * 0.2f;
        K("attackBlast").baseValue = level * 0.1f + 0.2f;
        K("time").baseValue = level + 3f;
        K("repel").baseValue = 2f;
        K("stun").baseValue = level * 0.2f + 0.05f;
        K("pr").baseValue = level * 0.01f + 0.05f;
        SE.infiniteBall.Init(K("AttackRate").value, K("criticalChance").value, K("criticalDamage").value);
        SE.repelBlast.Init(K("attackBlast").value, K("time").value, K("repel").value);
        SE.repelBlast.SetStun(K("stun").value);
    }
}

public class Skill_C513002 : Skill
{
    public static string Name
    {
        get { return Skill_C513001.Name.EC(HurtType.PHYSICAL) + "冷却"; }
    }

    public override string valueTips
    {
        get
        {
            return N(Skill_C513001.Name.EC(HurtType.PHYSICAL)) + "冷却时间" + S(K(K_Cooldown).value) + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        this.updateSkillChange = true;
        // Passes -level for the cooldown key, the same one-second-per-level drop that C513101
        // applies to its base of 20.
        this.SetSkillProperty("C513001", K_Cooldown, - level);
    }
}

/// <summary>
/// Derives from BallProduceSkill. The code shown uses only updateSkillChange, SetSkillProperty and
/// K, as the Skill-based upgrades do.
/// </summary>
public class Skill_C513003 : BallProduceSkill
{
	public static string Name
	{
		get { return Skill_C513001.Name.EC(HurtType.PHYSICAL) + "重伤"; }
	}

	public override string valueTips
	{
        get
        {
            return N(Skill_C513001.Name.EC(HurtType.PHYSICAL)) + "暴击率提高" + S(K("criticalChance").value.P()) + "，暴击伤害提高" + S(K("criticalDamage").value.P());
        }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Same critical formulas as C513101, so level 3 gives 0.06 and 0.6.
		this.SetSkillProperty("C513001", "criticalChance", this.level * 0.02f);
		this.SetSkillProperty("C513001", "criticalDamage", this.level * 0.2f);
	}
}

public class Skill_C513004 : Skill
{
	public static string Name
	{
		get { return Skill_C513001.Name.EC(HurtType.PHYSICAL) + "重击"; }
	}

	public override string valueTips
	{
		get
		{
			return N(Skill_C513001.Name.EC(HurtType.PHYSICAL)) + "有" + S(K("pr").value.P()) + "的概率击退敌人，额外造成" + S(K("attackBlast").value.P()) + "伤害";
		}
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Same blast, knockback-chance and repel values that C513201 sets on its own keys.
		this.SetSkillProperty("C513001", "attackBlast", this.level * 0.1f + 0.2f);
		this.SetSkillProperty("C513001", "pr", this.level * 0.01f + 0.05f);
		this.SetSkillProperty("C513001", "repel", 2);
	}
}

public class Skill_C513005 : Skill
{
	public static string Name
	{
		get { return Skill_C513001.Name.EC(HurtType.PHYSICAL) + "眩晕"; }
	}

	public override string valueTips
	{
		get
		{
			return N(Skill_C513001.Name.EC(HurtType.PHYSICAL)) + "有" + S(K("stun").value.P()) + "的概率使敌人" + Buff.E(BuffEffectType.Stun) + "，持续" + S(K("time").value);
		}
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Level 1 gives a time of 4 and a stun chance of 0.25.
		this.SetSkillProperty("C513001", "time", this.level + 3);
		this.SetSkillProperty("C513001", "stun", this.level * 0.2f + 0.05f);
	}
}
