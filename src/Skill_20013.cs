/// <summary>
/// Raises the role's attack property by 0.2 * level + 0.2, which gives 0.4 at level 1 and 0.6 at
/// level 2, the maximum.
/// </summary>
public class Skill_20013 : BallSkill {
    public static string Name {
        get {
            return "磨练";
        }
    }

    public override string valueTips {
        get {
            return "攻击力增加" + S(K("AttackRate").value.P());
        }
    }

    public override int maxLevel {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        SetRoleProperty("attack", level * 0.2f + 0.2f);
    }
}
