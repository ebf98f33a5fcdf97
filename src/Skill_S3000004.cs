/// <summary>
/// Skill that passes skillPassiveBagCount with 1 to SetRoleProperty; its tooltip is fixed text
/// about passive skill slots.
/// </summary>
public class Skill_S3000004 : Skill
{
    public static string Name
    {
        get
        {
            return "技能背包";
        }
    }

         public override string valueTips
    {
        get
		{
			return "被动技能格子增加1";
        }
    }

       protected override void PropertyHandle()
    {
		this.SetRoleProperty("skillPassiveBagCount", 1f, false);
	}
}
