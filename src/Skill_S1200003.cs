/// <summary>
/// Skill that sets criticalChancePet to 0.15 through SetRoleProperty; its tooltip shows that
/// entry's value passed through P(100).
/// </summary>
public class Skill_S1200003 : Skill
{
    public static string Name
    {
        get
        {
            return "皮鞭";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物暴击率增加" + this.S(this.K("criticalChancePet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.SetRoleProperty("criticalChancePet", 0.15f, false);
    }
}
