/*
 * Fire attack-boost skill C512001 and its variants. Casting adds a timed Buff to the caster's main
 * body that scales attack, fire attack and critical stats. A ball hit adds the same Buff, but its
 * duration comes from the separate HitContinueTime key. The base PropertyHandle gives every key
 * its base value and leaves the hit-chance, fire and critical keys at zero. The subclasses
 * C512101, C512201 and C512301 call it first and then overwrite some of those keys. The Skill
 * classes at the end instead push one effect each into C512001 through SetSkillProperty.
 */
using UnityEngine;

public class Skill_C512001 : BallSkill, IActiveSkill
{
    public new static string Name
    {
        get
        {
            return "火焰之力";
        }
    }
    public override string simpleTips
    {
        get
        {
            return "短时间大幅度增加伤害";
        }
    }
    public override string valueTips
    {
        get
        {
            return "攻击力提升" + S(K("AttackRate").value.P()) + "，持续时间" + S(K("ContinueTime").value) + "秒，冷却时间" + S(K(K_Cooldown).value) + "，消耗" + S(K(K_ExpendMp).value);
        }
    }
    /// <summary>
    /// Level 2 trace: mana cost is 120 × 1.1 = 132, duration is 3 + 0.6 = 3.6 seconds and attack
    /// rate is 0.95 + 0.1 = 1.05. The zeroed keys are filled in by the subclasses or the upgrade
    /// skills.
    /// </summary>
    protected override void PropertyHandle()
    {
        ActiveSkill.SetActive(this);
        K(K_BallHitPR).baseValue = 0;
        K(K_Cooldown).baseValue = 30;
        K(K_ExpendMp).baseValue = 120 * (1 + level * 0.05f);
        K("ContinueTime").baseValue = 3 + level * 0.3f;
        K("AttackRate").baseValue = level * 0.05f + 0.95f;
        K("fireAttack").baseValue = 0;
        K("CriticalChance").baseValue = 0;
        K("CriticalDamage").baseValue = 0;
        K("HitContinueTime").baseValue = 0;
    }

    /// <summary>
    /// Runs the base UseHandle first. It then builds the Buff from the K values current at cast
    /// time, so any change made to the keys before casting is included.
    /// </summary>
    protected override void UseHandle()
    {
        base.UseHandle();
        var buff = new Buff(this, K("ContinueTime").value);
        // The id joins uniqueID and id, and BallHit gives its Buff this same id.
        buff.id = uniqueID + "_" + id;
        buff.SetProperty("attack", K("AttackRate").value, true);
        buff.SetProperty("attackSpeed", K("AttackSpeed").value, false);
        buff.SetProperty("fireAttack", K("fireAttack").value, false);
        buff.SetProperty("criticalChance", K("CriticalChance").value, true);
        buff.SetProperty("criticalDamage", K("CriticalDamage").value, true);
        role.mainBody.buffController.AddBuff(buff);

        // onEnd is raised only when the controller reports the end of this exact Buff instance,
        // compared by reference rather than by id.
        role.mainBody.buffController.onEnd.AddListener(x =>
        {
            if (x == buff)
            {
                onEnd.Invoke();
            }
        });
    }

    /// <summary>
    /// Builds the same property set as UseHandle. Its duration comes from HitContinueTime, which
    /// the base setup leaves at zero until a subclass or upgrade sets it.
    /// </summary>
    protected override void BallHit(Body body, Ball ball)
    {
        Buff buff = new Buff(this, K("HitContinueTime").value);
        buff.id = uniqueID + "_" + id;
        buff.SetProperty("attack", K("AttackRate").value, true);
        buff.SetProperty("attackSpeed", K("AttackSpeed").value, false);
        buff.SetProperty("fireAttack", K("fireAttack").value, false);
        buff.SetProperty("criticalChance", K("CriticalChance").value, true);
        buff.SetProperty("criticalDamage", K("CriticalDamage").value, true);
        role.mainBody.buffController.AddBuff(buff);
    }
}

public class Skill_C512101 : Skill_C512001
{
    public new static string Name
    {
        get
        {
            return "火焰之力II持久敏锐";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n普通攻击有" + K(K_BallHitPR).value.P().T() + "触发效果，持续" + K("HitContinueTime").value.T() + "秒";
        }
    }
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        K(K_BallHitPR).baseValue = level * 0.01f;
        // Duration grows by 1.05 seconds per level instead of 0.3, so level 2 gives 3 + 0.6 + 1.5
        // = 5.1 seconds. At level 2 HitContinueTime is 1.5 and the hit chance is 0.02.
        K("ContinueTime").baseValue = 3 + level * 0.3f + level * 0.75f;
        K("HitContinueTime").baseValue = level * 0.5f + 0.5f;
    }
}

public class Skill_C512201 : Skill_C512001
{
    public new static string Name
    {
        get
        {
            return "火焰之力II烈焰暴击";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n提升暴击率" + S(K("CriticalChance").value.P()) + "，暴击伤害" + S(K("CriticalDamage").value.P()) + "，" + S(K("fireAttack").value.P())+ "火焰伤害";
        }
    }
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Level 2 gives fireAttack 0.6, critical chance 0.12 and critical damage 0.7.
        K("fireAttack").baseValue = level * 0.05f + 0.5f;
        K("CriticalChance").baseValue = level * 0.01f + 0.1f;
        K("CriticalDamage").baseValue = level * 0.1f + 0.5f;
    }
}

public class Skill_C512301 : Skill_C512001
{
    public new static string Name
    {
        get
        {
            return "火焰之力III";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n普通攻击有" + K(K_BallHitPR).value.P().T() + "触发效果，持续" + K("HitContinueTime").value.T() + "秒\n" + "提升暴击率" + S(K("CriticalChance").value.P()) + "，暴击伤害" + S(K("CriticalDamage").value.P()) + "，" + S(K("fireAttack").value.P()) + "火焰伤害";
        }
    }
    protected override void PropertyHandle()
    {
        // Repeats the key formulas of both C512101 and C512201 after the base setup, so at any
        // level it carries the values of both.
        base.PropertyHandle();
        K(K_BallHitPR).baseValue = level * 0.01f;
        K("ContinueTime").baseValue = 3 + level * 0.3f + level * 0.75f;
        K("HitContinueTime").baseValue = level * 0.5f + 0.5f;

        K("fireAttack").baseValue = level * 0.05f + 0.5f;
        K("CriticalChance").baseValue = level * 0.01f + 0.1f;
        K("CriticalDamage").baseValue = level * 0.1f + 0.5f;
    }
}

public class Skill_C512002 : Skill
{
	public static string Name
	{
		get { return Skill_C512001.Name.EC(HurtType.FIRE) + "持久战"; }
	}

	public override string valueTips
	{
		get
		{
			return N(Skill_C512001.Name.EC(HurtType.FIRE)) + "持续时间增加" + S(K("ContinueTime").value) + "秒";
		}
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// The 0.75 per level matches the extra duration term that C512101 adds on top of the base
		// formula.
		this.SetSkillProperty("C512001", "ContinueTime", this.level * 0.75f);
	}
}

public class Skill_C512003 : Skill
{
	public static string Name
	{
		get { return Skill_C512001.Name.EC(HurtType.FIRE) + "敏锐直觉"; }
	}

	public override string valueTips
	{
        get
        {
            return "击中敌人有" + S(K("BallHitPR").value.P()) + "的概率触发" + N(Skill_C512001.Name.EC(HurtType.FIRE)) + "，持续" + S(K("HitContinueTime").value) + "秒";
        }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// These are the same formulas that C512101 writes directly into its own keys.
		this.SetSkillProperty("C512001", "BallHitPR", this.level * 0.01f);
		this.SetSkillProperty("C512001", "HitContinueTime", this.level * 0.5f + 0.5f);
	}
}

public class Skill_C512004 : Skill
{
	public static string Name
	{
		get { return Skill_C512001.Name.EC(HurtType.FIRE) + "暴击精通"; }
	}

	public override string valueTips
	{
        get
        {
            return N(Skill_C512001.Name.EC(HurtType.FIRE)) + "同时提升暴击率" + S(K("CriticalChance").value.P()) + "，暴击伤害" + S(K("CriticalDamage").value.P());
        }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Same critical formulas as C512201, so level 1 gives 0.11 and 0.6.
		this.SetSkillProperty("C512001", "CriticalChance", this.level * 0.01f + 0.1f);
		this.SetSkillProperty("C512001", "CriticalDamage", this.level * 0.1f + 0.5f);
	}
}

public class Skill_C512005 : Skill
{
	public static string Name
	{
		get { return Skill_C512001.Name.EC(HurtType.FIRE) + "烈焰"; }
	}

	public override string valueTips
	{
        get
        {
            return N(Skill_C512001.Name.EC(HurtType.FIRE)) + "同时提升" + S(K("fireAttack").value.P()) + "火焰伤害";
        }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Same fireAttack formula as C512201, so level 1 gives 0.55.
		this.SetSkillProperty("C512001", "fireAttack", this.level * 0.05f + 0.5f);
	}
}
