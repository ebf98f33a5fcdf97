/// <summary>
/// Halo skill whose PropertyHandle sets its ice field to 1 and iceAttackPet to 0.45 through
/// SetRoleProperty; the tooltip shows that entry through P(100).
/// </summary>
public class Skill_S1200013 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "棒冰";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物" + this.hurtElement.E + "伤害增加" + this.S(this.K("iceAttackPet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.ice = 1;
        this.SetRoleProperty("iceAttackPet", 0.45f, false);
    }
}
