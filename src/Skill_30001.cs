/*
 * Adds 0.1 to the role's critical chance. When a ball's hurt is critical and Extension.R passes
 * for Pr 0.1, it gives the main body an attackSpeed buff of AttackSpeed (0.3, 0.6 or 1.2 by level)
 * for ContinueTime seconds.
 */
using UnityEngine;

public class Skill_30001 : BallSkill {
    public static string Name {
        get {
            return "乱舞";
        }
    }

    public override string valueTips {
        get {
            return string.Format("暴击率增加{0}，产生暴击后有{1}的几率使自身攻击速度提升{2},持续{3}秒", S(K("criticalChance").value.P()), S(K("Pr").value.P()), S(K("AttackSpeed").value.P()), K("ContinueTime").value);
        }
    }

    public override int grade {
        get {
            return 3;
        }
    }

    protected override void PropertyHandle() {
        SetRoleProperty("criticalChance", 0.1f);
        // ContinueTime is 2.5 seconds at level 1 and grows by 0.5 per level.
        K("ContinueTime").baseValue = 2f + level * 0.5f;
        K("AttackSpeed").baseValueLevelList.Adds(0.3f, 0.6f, 1.2f);
        K("Pr").baseValue = 0.1f;
    }

    protected override void BallHurtBodyHandle(HurtData hd) {
        if (hd.crit && Extension.R(K("Pr").value)) {
            Buff buff = new Buff(this, K("ContinueTime").value);
            buff.id = uniqueID + "_" + id;
            buff.SetProperty("attackSpeed", K("AttackSpeed").value, false);
            role.mainBody.buffController.AddBuff(buff);
        }
    }
}
