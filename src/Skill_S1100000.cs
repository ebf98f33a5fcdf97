/// <summary>
/// Skill that sets thunderAttack to 0.35 through SetRoleProperty; its tooltip joins the hurt
/// element label with that entry's value passed through P(100).
/// </summary>
public class Skill_S1100000 : Skill
{
    public static string Name
    {
        get
        {
            return "闪电手册";
        }
    }

         public override string valueTips
    {
        get
		{
			return this.hurtElement.E + "伤害提高" + this.S(this.K("thunderAttack").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.SetRoleProperty("thunderAttack", 0.35f, false);
    }
}
