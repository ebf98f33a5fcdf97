/*
 * Strengthens the chain. For each body LightningChainHit receives, it uses SE.thunderBlast when
 * K("blastPr").value.R() is true.
 */
using UnityEngine;

public class Skill_C004002 : Skill_C004001
{
    public new static string Name { get { return "闪电链II"; } }
    public override string valueTips { get { return base.valueTips + "\n" + K("blastPr").value.P(100f).T() + SE.thunderBlast.tip; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K("count1").baseValue = 4f + level;
        K("reduction1").baseValue = -0.2f;
        K("attack1").baseValue = level * 0.1f + 0.45f;
        // Re-run because base.PropertyHandle already called Init with the older count, reduction
        // and attack. Level 2 now gives count 6 and attack 0.65.
        SE.lightningChain.Init((int)K("count1").value, K("reduction1").value, K("attack1").value);

        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        SE.thunderBlast.Init(K("blastAttack").value, K("blastTime").value);
        SE.thunderBlast.SetResistance(K("reduceResistance").value);
    }

    protected override void LightningChainHit(Body body) {
        if (K("blastPr").value.R()) {
            SE.thunderBlast.Use(body);
        }
    }

}
