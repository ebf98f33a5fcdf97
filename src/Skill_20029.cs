/*
 * Uses the same periodic shooting as the plain version: six balls of life 1 every 4 seconds at
 * AttackRate 1, 1.5 or 2 by level. Each small-ball hit also sets the struck body burning.
 */
using UnityEngine;

public class Skill_20029 : ShootBallSkill {
    public static string Name {
        get {
            return "周期性小球(火)";
        }
    }

    public override string valueTips {
        get {
            return "每" + S(K("ShootInterval").value) + "秒扔出" + S(K("ShootCount").value) + "个生命值为" + S(K("BallLife").value) + "小球,造成" + S(K("AttackRate").value.P()) + "伤害";
        }
    }

    protected override void PropertyHandle() {
        m_CanShoot = true;
        m_Start = true;
        K("ShootInterval").baseValue = 4f;
        K("ContinueTime").baseValue = int.MaxValue;
        K("AttackRate").baseValueLevelList.Adds(1f, 1.5f, 2f);
        K("BallLife").baseValue = 1f;
        K("ShootCount").baseValue = 6;
        K("DurationTimeBuff").baseValue = 3f;
        K("TriggerBuffAttackRate").baseValue = 0.1f * level;
    }

    /// <summary>
    /// The burn lasts DurationTimeBuff (3 seconds) at AttackRate of 0.1 * level, and its id is
    /// shared by every hit from this skill.
    /// </summary>
    protected override void SmallBallHit(Body body) {
        Buff buff = new Buff(this, K("DurationTimeBuff").value);
        buff.id = uniqueID + "_" + id;
        buff.SetBurning(AttackRate(K("TriggerBuffAttackRate").value));
        body.buffController.AddBuff(buff);
    }
}
