/// <summary>
/// Halo skill that sets dodgePet to 0.15 through SetRoleProperty; its tooltip shows that entry's
/// value through P(100).
/// </summary>
public class Skill_S1200006 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "胡萝卜";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物闪避增加" + this.S(this.K("dodgePet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.SetRoleProperty("dodgePet", 0.15f, false);
    }
}
