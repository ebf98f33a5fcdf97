/// <summary>
/// Skill whose PropertyHandle sets its thunder field to 1 and thunderAttackPet to 0.25 through
/// SetRoleProperty; the tooltip shows that entry through P(100).
/// </summary>
public class Skill_S1200002 : Skill
{
    public static string Name
    {
        get
        {
            return "电网";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物" + this.hurtElement.E + "伤害增加" + this.S(this.K("thunderAttackPet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.thunder = 1;
        this.SetRoleProperty("thunderAttackPet", 0.25f, false);
    }
}
