/*
 * Adds SE.fireBlast to spray-fire hits, configured with a blastEffect that scales with level and
 * with 0.5f. The overriding SprayFireyHit uses it on a body when K("blastPr").value.R() is true.
 */
using UnityEngine;

public class Skill_C008002 : Skill_C008001
{
    public new static string Name { get { return "喷火枪II"; } }

    public override string valueTips { get { return base.valueTips + "\n" + K("blastPr").value.P(100f).T() + SE.fireBlast.tip; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        // Level 2 gives 0.3, passed as the third Init argument.
        K("blastEffect").baseValue = level * 0.1f + 0.1f;
        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        SE.fireBlast.Init(K("blastAttack").value, K("blastTime").value, K("blastEffect").value, 0.5f);
        SE.fireBlast.SetResistance(K("reduceResistance").value);
    }

    protected override void SprayFireyHit(Body body) {
        if (K("blastPr").value.R()) {
            SE.fireBlast.Use(body);
        }
    }
}
