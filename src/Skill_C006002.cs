/*
 * Adds SE.iceBlast to shotgun split hits. The overriding SplitHit, bound by the base, uses it on
 * the body when K("blastPr").value.R() is true.
 */
using UnityEngine;

//霰弹II
public class Skill_C006002 : Skill_C006001
{
    public new static string Name { get { return "霰弹II"; } }

    public override string valueTips { get { return base.valueTips + "\n" + K("blastPr").value.P(100f).T() + SE.iceBlast.tip; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K("blastTime").baseValue = 3f;
        // Both the check in SplitHit and the percentage in valueTips read this value.
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        SE.iceBlast.Init(K("blastAttack").value, K("blastTime").value, -0.5f);
    }

    protected override void SplitHit(Body body) {
        if (K("blastPr").value.R()) {
            SE.iceBlast.Use(body);
        }
    }
}
