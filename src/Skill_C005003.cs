/*
 * Sets the split values again after Skill_C005002's setup, so the hit split now grows in count and
 * life with level, and binds SplitHit again. BallHit and BallDead keep the Init-then-Use order, so
 * each event applies its own set to the shared SE.split.
 */
using UnityEngine;

//分裂球III
public class Skill_C005003 : Skill_C005002
{
    public new static string Name { get { return "分裂球III"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K(K_BallHitPR).baseValue = 0.2f;
        // Level 3 gives 7 balls on hit, where the base formula gives 4.
        K("count_m").baseValue = 4f + level;
        K("attack").baseValue = level * 0.05f + 0.45f;
        K("criticalChance_m").baseValue = 0f;
        K("criticalDamage_m").baseValue = 0f;
        // If level is an integer, level / 2 truncates, so level 3 adds 1 and gives life 2.
        K("life_m").baseValue = 1f + level / 2;

        K(K_BallDeadPR).baseValue = 1f;
        K("count_e").baseValue = 4f + level / 10f;
        K("attack_e").baseValue = level * 0.05f + 0.45f;
        K("criticalChance_e").baseValue = 0f;
        K("criticalDamage_e").baseValue = 0f;
        K("life_e").baseValue = 1f + level / 2;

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
}
