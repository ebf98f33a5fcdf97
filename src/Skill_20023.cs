/// <summary>
/// Raises cureHP by 16, 32 or 64 at levels 1 to 3, using the 0, 1, 3 triangular factor. When the
/// role is injured and Extension.R passes for Pr 0.15, it adds 10% of hpMax to the main body's
/// current HP.
/// </summary>
public class Skill_20023 : BallSkill {
    public static string Name {
        get {
            return "青树风";
        }
    }

    public override string valueTips {
        get {
            return "每秒增加HP回复" + S(K("cureHP").value) + "，被攻击减少血量时，有" + S(K("Pr").value.P()) + "概率回复生命上限的" + S("10%");
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        SetRoleProperty("cureHP", ((level - 1) * level / 2) * 16 + 16, false);
        K("Pr").baseValue = 0.15f;
    }

    protected override void OnSelfInjured(HurtData data) {
        if (Extension.R(K("Pr").value)) {
            role.mainBody.SetHP(role.mainBody.hp + BigIntegerUtils.Multiply(role.mainBody.hpMax, 0.1f));
        }
    }
}
