/// <summary>
/// Halo skill that sets its physical field to 1 and assigns physicalAttackPet's base value directly
/// as 0.25, without SetRoleProperty; the tooltip shows it through P(100).
/// </summary>
public class Skill_S1200010 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "石块";
        }
    }

         public override string valueTips
    {
        get
		{
			return "宠物" + this.hurtElement.E + "伤害增加" + this.S(this.K("physicalAttackPet").value.P(100f));
        }
    }

         protected override void PropertyHandle()
    {
        this.physical = 1;
		this.K("physicalAttackPet").baseValue = 0.25f;
	}
}
