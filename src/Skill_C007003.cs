/*
 * Raises the infinite ball's attack, gives it crit values that scale with level, then
 * re-initializes SE.infiniteBall.
 */
using UnityEngine;

public class Skill_C007003 : Skill_C007002 {

    public new static string Name { get { return "无限球III"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K(K_BallShootPR).baseValue = 0.1f;

        K("attack1").baseValue = level * 0.1f + 0.6f;
        K("criticalChance1").baseValue = 0.1f + level * 0.05f;
        // Level 2 gives crit chance 0.2 and crit damage 1.0.
        K("criticalDamage1").baseValue = 0.6f + level * 0.2f;
        SE.infiniteBall.Init(K("attack1").value, K("criticalChance1").value, K("criticalDamage1").value);
    }
}
