/*
 * Raises the circle's attack and blastPr over Skill_C003002 and re-initializes SE.circle with
 * them.
 */
using UnityEngine;

public class Skill_C003003 : Skill_C003002
{
    public new static string Name { get { return "雷域III"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        // Level 2 gives 0.55. The other circle values repeat the base ones.
        K("attack1").baseValue = level * 0.15f + 0.25f;
        K("radius1").baseValue = level + 4f;
        K("interval1").baseValue = 0.3f;
        K("continueTime1").baseValue = 3f;
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);

        K("blastPr").baseValue = 0.2f;

    }
}
