/// <summary>
/// Halo skill whose PropertyHandle sets its ice field to 1 and iceAttackPet to 0.25 through
/// SetRoleProperty; the tooltip shows that entry through P(100).
/// </summary>
public class Skill_S1200001 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "冰箱";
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
        this.SetRoleProperty("iceAttackPet", 0.25f, false);
    }
}
