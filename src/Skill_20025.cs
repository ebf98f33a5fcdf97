/// <summary>
/// Adds 0.1 * level + 0.15 to the role's dodge property, giving 0.25, 0.35 and 0.45 across levels 1
/// to 3, the maximum.
/// </summary>
public class Skill_20025 : BallSkill {
    public static string Name {
        get {
            return "闪避";
        }
    }

    public override string valueTips {
        get {
            return "有" + S(K("dodge").value.P()) + "的概率闪避怪物的伤害";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    public override int maxLevel {
        get {
            return 3;
        }
    }

    protected override void PropertyHandle() {
        SetRoleProperty("dodge", level * 0.1f + 0.15f, false);
    }
}
