/*
 * Raises the spray-fire attack and re-initializes SE.sprayFire. Time and interval repeat the base
 * values.
 */
using UnityEngine;

public class Skill_C008003 : Skill_C008002
{

    public new static string Name { get { return "喷火枪III"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        // Level 1 gives 0.5.
        K("attack1").baseValue = level * 0.05f + 0.45f;
        K("time1").baseValue = 1f;
        K("interval1").baseValue = 0.2f;

        SE.sprayFire.Init(K("attack1").value, K("time1").value, K("interval1").value);
    }
}
