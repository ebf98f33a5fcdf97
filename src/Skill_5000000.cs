/// <summary>
/// Raises multiplyAttack as a role property by level * 0.05, so level 4 adds 0.2.
/// </summary>
public class Skill_5000000 : Skill
{
	public static string Name
	{
		get
		{
			return "基础攻击力";
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("multiplyAttack", level * 0.05f, true);
	}

	public override string valueTips
	{
		get
		{
			return "基础攻击力增加" + S(K(EK.multiplyAttack.ToString()).value.P(100));
		}
	}
}
