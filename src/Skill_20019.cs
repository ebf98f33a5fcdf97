/// <summary>
/// Unlike its neighbours, this class derives from Skill. It adds 0.2 * level to the role's
/// attackSpeed, which is 0.2 at level 1.
/// </summary>
public class Skill_20019 : Skill {
    public static string Name {
        get {
            return "嗜血";
        }
    }

    public override string valueTips {
        get {
            return "攻击速度增加" + S(K("attackSpeed").value.P());
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        SetRoleProperty("attackSpeed", level * 0.2f);
    }
}
