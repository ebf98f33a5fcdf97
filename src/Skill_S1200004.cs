/// <summary>
/// Halo skill that sets attackSpeedPet to 0.15 through SetRoleProperty; its tooltip shows that
/// entry's value passed through P(100).
/// </summary>
public class Skill_S1200004 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "兴奋剂";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物攻击速度增加" + this.S(this.K("attackSpeedPet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.SetRoleProperty("attackSpeedPet", 0.15f, false);
    }
}
