/// <summary>
/// Raises cureHP by 8, 16 or 32 across levels 1 to 3. On each dodge, when Extension.R passes for Pr
/// 1, it adds 5% of hpMax to the main body's HP.
/// </summary>
public class Skill_20026 : BallSkill {
    public static string Name {
        get {
            return "闪回";
        }
    }

    public override string valueTips {
        get {
            return "每秒增加HP回复" + S(K("cureHP").value) + "，闪避成功时，回复生命上限" + S("5%");
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        SetRoleProperty("cureHP", ((level - 1) * level / 2) * 8 + 8, false);
        K("Pr").baseValue = 1f;
    }

    protected override void OnSelfDodge(HurtData data) {
        if (Extension.R(K("Pr").value)) {
            role.mainBody.SetHP(role.mainBody.hp + BigIntegerUtils.Multiply(role.mainBody.hpMax, 0.05f));
        }
    }
}
