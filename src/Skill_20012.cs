/*
 * Every ball hurt sets the target burning. BallHurt builds a buff that lasts
 * TriggerBuffDurationTime (3 seconds), with burn damage from AttackRate of TriggerBuffAttackRate:
 * 0.3 at level 1 and 0.4 at level 2.
 */
using UnityEngine;

public class Skill_20012 : BallSkill {
    public static string Name {
        get {
            return "火球";
        }
    }

    public override string valueTips {
        get {
            return "使被触碰到的敌人燃烧,每" + S(K("TriggerBuffIntervalTime").value) + "秒造成" + S(K("TriggerBuffAttackRate").value.P()) + "英雄攻击伤害,持续" + S(K("TriggerBuffDurationTime").value) + "秒";
        }
    }

    public override int maxLevel {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
        K(K_BallHurtPR).baseValue = 1f;
        K("AttackRate").baseValue = 1f;
        K("TriggerBuffDurationTime").baseValue = 3f;
        K("TriggerBuffAttackRate").baseValue = 0.2f + level * 0.1f;
        K("TriggerBuffAttackFixed").baseValue = 1f;
    }

    protected override void BallHurt(HurtData data) {
        Buff buff = new Buff(this, K("TriggerBuffDurationTime").value);
        // The id is the same for every hit from this skill instance, so all the burns it applies
        // share one id.
        buff.id = uniqueID + "_" + id;
        buff.SetBurning(AttackRate(K("TriggerBuffAttackRate").value));
        data.sufferBody.buffController.AddBuff(buff);
    }
}
