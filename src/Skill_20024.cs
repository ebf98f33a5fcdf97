/// <summary>
/// Adds level * 6 to the role's cureMP and 0.05 * level + 0.05 to reducesMPConsume. Level 1 gives 6
/// and 0.1; level 2 gives 12 and 0.15.
/// </summary>
public class Skill_20024 : BallSkill {
    public static string Name {
        get {
            return "回精";
        }
    }

    public override string valueTips {
        get {
            return "每秒回复MP" + S(K("cureMP").value) + "，减少魔法消耗" + S(K("reducesMPConsume").value.P());
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        SetRoleProperty("cureMP", level * 6);
        SetRoleProperty("reducesMPConsume", level * 0.05f + 0.05f);
    }
}
