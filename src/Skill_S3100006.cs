/// <summary>
/// Skill that passes battlePetCount with 1 to SetRoleProperty; its tooltip is fixed text about how
/// many pets can battle.
/// </summary>
public class Skill_S3100006 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物铭牌";
        }
    }

         public override string valueTips
    {
        get
		{
			return "可出战宠物数量加1";
        }
    }

       protected override void PropertyHandle()
    {
		this.SetRoleProperty("battlePetCount", 1f, false);
	}
}
