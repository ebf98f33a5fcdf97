/// <summary>
/// A halo skill. It raises its own role's attack through SetRoleProperty, then sets haloType to 13
/// before base.PropertyHandle runs. Each BuffController given to UpdateBuff gets a new attack buff
/// sized by player_attack.
/// </summary>
public class Skill_P17300 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "协同作战";
        }
    }

    public override string valueTips
    {
        get
        {
            return "自身攻击力增加" + S((K("attack").value).P()) + "，其余友方攻击力增加" + S((K("player_attack").value).P());
        }
    }
    protected override void PropertyHandle()
    {
        // Level 2 gives 0.3 for the role itself; player_attack below gives 0.2 at the same level.
        SetRoleProperty("attack", level * 0.05f + 0.2f, true);
        K("player_attack").baseValue = level * 0.05f + 0.1f;
        K(haloType).baseValue = 13;
        // Placed after the values above are set, so the base sees them in place.
        base.PropertyHandle();
    }

    protected override void UpdateBuff(BuffController buffController)
    {
        haloBuff = new Buff(this, delTime);
        // Every buff this skill creates gets the same id, made of uniqueID and id joined by an
        // underscore.
        haloBuff.id = uniqueID + "_" + id;
        haloBuff.SetProperty("attack", K("player_attack").value, true);
        buffController.AddBuff(haloBuff);
    }
}
