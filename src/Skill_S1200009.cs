/// <summary>
/// Halo skill that sets cureHPPet to 20 through SetRoleProperty; the tooltip shows the raw value,
/// not passed through P.
/// </summary>
public class Skill_S1200009 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "杠铃";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物生命回复增加" + this.S(this.K("cureHPPet").value);
        }
    }

       protected override void PropertyHandle()
    {
		this.SetRoleProperty("cureHPPet", 20f, false);
	}
}
