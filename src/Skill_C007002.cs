/*
 * Adds SE.repelBlast to infinite-ball hits, configured with Init(..., 2f) and SetStun(1), and uses
 * it on a body when K("blastPr").value.R() is true.
 */
using UnityEngine;

public class Skill_C007002 : Skill_C007001
{

    public new static string Name { get { return "无限球II"; } }
    public override string valueTips { get { return base.valueTips + "\n" + K("blastPr").value.P(100f).T() + SE.repelBlast.tip; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K("blastTime").baseValue = 3f;
        // Both the check in InfiniteBallHit and the percentage in valueTips read this value.
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        SE.repelBlast.Init(K("blastAttack").value, K("blastTime").value, 2f);
        SE.repelBlast.SetStun(1);
    }

    protected override void InfiniteBallHit(Body body) {
        if (K("blastPr").value.R()) {
            SE.repelBlast.Use(body);
        }
    }
}
