/// <summary>
/// (level - 1) * level / 2 uses integer division and gives 0, 1 and 3 for levels 1 to 3. maxMP
/// therefore rises by 100, 200 or 400, and reducesCooldown by 0.075, 0.15 or 0.3.
/// </summary>
public class Skill_20022 : BallSkill {
    public static string Name {
        get {
            return "信仰";
        }
    }

    public override string valueTips {
        get {
            return "增加魔法上限" + S(K("maxMP").value) + "，冷却时间减少" + S(K("reducesCooldown").value.P()) + "（技能冷却最多被减少75%）";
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
        SetRoleProperty("maxMP", ((level - 1) * level / 2) * 100 + 100);
        SetRoleProperty("reducesCooldown", ((level - 1) * level / 2) * 0.075f + 0.075f);
    }
}
