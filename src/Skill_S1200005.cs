/// <summary>
/// Halo skill that sets defensePet to 5 through SetRoleProperty; the tooltip shows the raw value,
/// not passed through P.
/// </summary>
public class Skill_S1200005 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "荣誉盾牌";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物防御力增加" + this.S(this.K("defensePet").value);
        }
    }

       protected override void PropertyHandle()
    {
		this.SetRoleProperty("defensePet", 5f, false);
	}
}
