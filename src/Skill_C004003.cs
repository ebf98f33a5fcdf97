/*
 * Sets a larger count, a smaller reduction and a higher attack than Skill_C004002, then
 * re-initializes the chain.
 */
using UnityEngine;

public class Skill_C004003 : Skill_C004002
{
    public new static string Name { get { return "闪电链III"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K("count1").baseValue = 5f + level;
        K("reduction1").baseValue = -0.1f;
        // Level 1 gives 0.75.
        K("attack1").baseValue = level * 0.15f + 0.6f;
        SE.lightningChain.Init((int)K("count1").value, K("reduction1").value, K("attack1").value);
    }
}
