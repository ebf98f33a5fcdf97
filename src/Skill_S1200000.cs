/// <summary>
/// Halo skill whose PropertyHandle sets its fire field to 1 and fireAttackPet to 0.25 through
/// SetRoleProperty; the tooltip shows that entry through P(100).
/// </summary>
public class Skill_S1200000 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "火把";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物" + this.hurtElement.E + "伤害增加" + this.S(this.K("fireAttackPet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.fire = 1;
        this.SetRoleProperty("fireAttackPet", 0.25f, false);
    }
}
