/// <summary>
/// Sets dark to 1 and configures SE.flameCloak with level * 0.3 and a plague smoke effect path,
/// then fires it in OnSceneStart.
/// </summary>
public class Skill_P373_4 : Skill
{
	/// <summary>
	/// The new modifier hides an inherited static Name.
	/// </summary>
	public static new string Name
	{
		get
		{
			return "瘟疫蔓延";
		}
	}

	public override string valueTips
	{
		get
		{
			return "放出瘟疫，" + SE.flameCloak.tip;
		}
	}

	protected override void PropertyHandle()
	{
		dark = 1;
		SE.flameCloak.Init(level * 0.3f,10,1);
		SE.flameCloak.effectObject = "Effect/Skill/Smoke/Plague/Plague";
	}

	protected override void OnSceneStart()
	{
		SE.flameCloak.Use();
	}
}
