/*
 * Raises the circle's damage and adds SE.thunderBlast, gated by a chance, on bodies the circle
 * hits.
 */
using UnityEngine;

public class Skill_C003002 : Skill_C003001
{
    public new static string Name { get { return "雷域II"; } }

    public override string valueTips { get { return base.valueTips + "\n" + K("blastPr").value.P(100f).T() + SE.thunderBlast.tip; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K("attack1").baseValue = level * 0.1f + 0.2f;
        // Re-run because the base Init was called with the old attack1. Level 2 now gives 0.4.
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);

        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        SE.thunderBlast.Init(K("blastAttack").value, K("blastTime").value);
        SE.thunderBlast.SetResistance(K("reduceResistance").value);
    }

    protected override void CircleHit(Body body) {
        // The check is made separately for each body passed to CircleHit.
        if (K("blastPr").value.R()) {
            SE.thunderBlast.Use(body);
        }
    }
}
