/// <summary>
/// Halo skill that sets attackPet to 0.15 through SetRoleProperty; its tooltip shows that entry's
/// value through P(100).
/// </summary>
public class Skill_S1200007 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "扩音器";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物攻击力增加" + this.S(this.K("attackPet").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
        this.SetRoleProperty("attackPet", 0.15f, false);
    }
}
