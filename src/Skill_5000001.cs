/// <summary>
/// Raises critical damage as a role property by level * 0.05; at the maximum level of 50 that is
/// 2.5.
/// </summary>
public class Skill_5000001 : Skill
{
	public static string Name
	{
		get
		{
			return "暴击伤害";
		}
	}

	public override int maxLevel
	{
		get
		{
			return 50;
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("criticalDamage", level * 0.05f, true);
	}

	public override string valueTips
	{
		get
		{
			return "暴击伤害增加" + S(K(EK.criticalDamage.ToString()).value.P(100));
		}
	}
}
