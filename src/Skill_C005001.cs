/*
 * Splits small balls from a ball on two events: BallHit uses the _m entries and BallDead uses the
 * _e entries. Both hooks call SE.split.Init before Use because one SE.split carries both sets, and
 * the last Init decides the split. Hits from split balls go to the virtual SplitHit.
 */
using UnityEngine;

//分裂球
public class Skill_C005001 : BallSkill
{
    public new static string Name { get { return "分裂球"; } }

    public override string valueTips {
        get {
            return "每次碰撞" + S(K(K_BallHitPR).value.P(100f)) + "的概率分裂出" + S(K("count_m").value) + "个生命值" + K("life_m").value.T() + "小球，结束时有" + S(K(K_BallDeadPR).value.P(100f)) + "的概率分裂出" + S(K("count_e").value) + "个生命值" + K("life_e").value.T() + "小球，小球造成" + S(K("attack_e").value.P(100f)) + "的" + hurtElement.E + "伤害";
        }
    }

    protected override void PropertyHandle() {
        K(K_BallHitPR).baseValue = 0.2f;
        // Float division, then the (int) cast at Init truncates. Level 5 gives 4.5, which becomes
        // 4 balls, and 5 balls need level 10.
        K("count_m").baseValue = 4f + level / 10f;
        K("attack_m").baseValue = level * 0.05f + 0.45f;
        K("criticalChance_m").baseValue = 0f;
        K("criticalDamage_m").baseValue = 0f;
        K("life_m").baseValue = 1f;

        K(K_BallDeadPR).baseValue = 1f;
        K("count_e").baseValue = 4f + level / 10f;
        K("attack_e").baseValue = level * 0.05f + 0.45f;
        K("criticalChance_e").baseValue = 0f;
        K("criticalDamage_e").baseValue = 0f;
        K("life_e").baseValue = 1f;

        // A ball type is given as effectObject here, not an Effect.
        SE.split.effectObject = BallType.SKILL2001;
        SE.split.onHitBody = SplitHit;
    }

    protected override void BallHit(Body body, Ball ball) {
        SE.split.Init((int)K("count_m").value, K("attack_m").value, K("criticalChance_m").value, K("criticalDamage_m").value, (int)K("life_m").value);
        SE.split.Use(ball.transform.localPosition);
    }

    protected override void BallDead(Ball ball) {
        SE.split.Init((int)K("count_e").value, K("attack_e").value, K("criticalChance_e").value, K("criticalDamage_e").value, (int)K("life_e").value);
        SE.split.Use(ball.transform.localPosition);
    }

    protected virtual void SplitHit(Body body) {

    }

}
