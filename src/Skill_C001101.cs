/// <summary>
/// Ball skill with no hit handler that raises all four element damage bonuses, physical, fire, ice
/// and thunder, by the same amount; Skill_C001102 builds on it.
/// </summary>
public class Skill_C001101 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "元素之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return HurtElement.SE(HurtType.PHYSICAL) + "伤害提高" + K("physicalAttack").value.P().T() + "\n" + HurtElement.SE(HurtType.FIRE) + "伤害提高" + K("fireAttack").value.P().T() + "\n" + HurtElement.SE(HurtType.ICE) + "伤害提高" + K("iceAttack").value.P().T() + "\n" + HurtElement.SE(HurtType.THUNDER) + "伤害提高" + K("thunderAttack").value.P().T();
        }
    }

    protected override void PropertyHandle()
    {
        // Each bonus is level*0.05 + 0.15, so 0.2 at level 1.
        SetRoleProperty("physicalAttack", this.level * 0.05f + 0.15f);
        SetRoleProperty("fireAttack", this.level * 0.05f + 0.15f);
        SetRoleProperty("iceAttack", this.level * 0.05f + 0.15f);
        SetRoleProperty("thunderAttack", this.level * 0.05f + 0.15f);
    }

    
}
