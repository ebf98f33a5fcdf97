/// <summary>
/// Skill whose PropertyHandle sets the defense role property to 10 through SetRoleProperty, and
/// whose tooltip shows that entry's value.
/// </summary>
public class Skill_S1006016 : Skill
{
    public static string Name
    {
        get
        {
            return "老鹰头盔";
        }
    }

         public override string valueTips
    {
        get
		{
			return "防御力增加" + this.S(this.K("defense").value);
        }
    }

       protected override void PropertyHandle()
    {
		this.SetRoleProperty("defense", 10f, false);
	}
}
