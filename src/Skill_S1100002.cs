/// <summary>
/// Skill that sets iceAttack to 0.35 through SetRoleProperty; its tooltip joins the hurt element
/// label with that entry's value passed through P(100).
/// </summary>
public class Skill_S1100002 : Skill
{
    public static string Name
    {
        get
        {
            return "冰块";
        }
    }

         public override string valueTips
    {
        get
		{
			return this.hurtElement.E + "伤害提高" + this.S(this.K("iceAttack").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.SetRoleProperty("iceAttack", 0.35f, false);
    }
}
