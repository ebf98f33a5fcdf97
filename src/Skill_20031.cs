/*
 * Sets the same periodic shooting values as the other periodic ball skills. It starts at once with
 * six balls of life 1 every 4 seconds and AttackRate 1, 1.5 or 2 by level, and it overrides no hit
 * handler.
 */
using UnityEngine;

public class Skill_20031 : ShootBallSkill {
    public static string Name {
        get {
            return "周期性小球(雷)";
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
    }
}
