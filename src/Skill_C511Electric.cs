/// <summary>
/// Three passive upgrades for the skill C511001, each raising updateSkillChange and passing
/// level-scaled values to SetSkillProperty keyed by C511001. Each tooltip reads the same keys back
/// through K. Each name is C511001's name passed through EC with the thunder hurt type, plus a
/// suffix.
/// </summary>
public class Skill_C511003 : Skill
{
	public static string Name
	{
		get { return Skill_C511001.Name.EC(HurtType.THUNDER) + "持久"; }
	}

	public override string valueTips
	{
		get
		{
			return N(Skill_C511001.Name.EC(HurtType.THUNDER)) + "持续时间增加" + S(K("ContinueTime").value) + "秒";
		}
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// Adds 0.2 seconds per level, so level 3 gives 0.6 seconds.
		this.SetSkillProperty("C511001", "ContinueTime", this.level * 0.2f);
	}
}

public class Skill_C511004 : Skill
{
	public static string Name
	{
		get { return Skill_C511001.Name.EC(HurtType.THUNDER) + "电磁"; }
	}

	public override string valueTips
	{
		get
		{
			return (N(Skill_C511001.Name.EC(HurtType.THUNDER)) + "伤害有" + S(K("palsyPr").value.P()) + "的概率使目标" + Buff.E(BuffEffectType.Palsy) + "，持续" + S(K("palsyTime").value) + "秒");
		}
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		// At level 3 the chance is 3 × 0.05 + 0.1 = 0.25, and the next line gives a palsy time of
		// 4 seconds.
		this.SetSkillProperty("C511001", "palsyPr", this.level * 0.05f + 0.1f);
		this.SetSkillProperty("C511001", "palsyTime", this.level + 1);
	}
}

public class Skill_C511005 : Skill
{
	public static string Name
	{
		get { return Skill_C511001.Name.EC(HurtType.THUNDER) + "闪电"; }
	}

	public override string valueTips
	{
		get
		{
            return N(Skill_C511001.Name.EC(HurtType.THUNDER)) + "伤害有" + S(K("lightningChainPr").value.P()) + "的概率释放闪电链，弹射" + S(K("lightningChainLinksCount").value) + "次，造成" + S(K("lightningChainAttackRate").value.P()) + hurtElement.E + "伤害，伤害衰减" + S(K("lightningChainReduction").value.P());
        }
	}
	
	protected override void PropertyHandle()
	{
        this.updateSkillChange = true;
		this.SetSkillProperty("C511001", "lightningChainPr", this.level * 0.05f + 0.1f);
		// At level 2 the chain chance is 0.2 and the attack rate is 0.7. The link count stays at 5
		// and the reduction at -0.3 for every level.
		this.SetSkillProperty("C511001", "lightningChainAttackRate", 0.5f + this.level * 0.1f);
		this.SetSkillProperty("C511001", "lightningChainLinksCount", 5);
		this.SetSkillProperty("C511001", "lightningChainReduction", -0.3f);
	}
}
