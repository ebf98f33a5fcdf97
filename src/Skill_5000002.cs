/// <summary>
/// Raises gainGold as a role property by level * 0.05, so level 6 adds 0.3.
/// </summary>
public class Skill_5000002 : Skill
{
	public static string Name
	{
		get
		{
			return "金币获取";
		}
	}

	protected override void PropertyHandle()
	{
		SetRoleProperty("gainGold", level * 0.05f, true);
	}

	public override string valueTips
	{
		get
		{
			return "金币获取增加" + S(K(EK.gainGold.ToString()).value.P(100));
		}
	}
}
