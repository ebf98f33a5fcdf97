/*
 * Adds SE.iceBlast to split-ball hits. The base already binds SplitHit as the split callback, so
 * this override runs and uses the blast on the body when K("blastPr").value.R() is true.
 */
using UnityEngine;

//分裂球II
public class Skill_C005002 : Skill_C005001
{
    public new static string Name { get { return "分裂球II"; } }

    public override string valueTips { get { return base.valueTips + "\n" + K("blastPr").value.P(100f).T() + SE.iceBlast.tip; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K("blastTime").baseValue = 3f;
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
