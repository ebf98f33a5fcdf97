/// <summary>
/// Halo skill that sets maxHPPet to 0.15 through SetRoleProperty; its tooltip shows that entry's
/// value through P(100).
/// </summary>
public class Skill_S1200008 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "无畏号角";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物最大生命值增加" + this.S(this.K("maxHPPet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.SetRoleProperty("maxHPPet", 0.15f, false);
    }
}
