/*
 * Sets a larger radius and a longer time than Skill_C003100 and re-initializes SE.circle. It keeps
 * the empty CircleHit it inherits.
 */
using UnityEngine;

public class Skill_C003101 : Skill_C003100
{
    public new static string Name { get { return "万象天引II"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K(K_Cooldown).baseValue = 8f;

        K("attack1").baseValue = level * 0.05f + 0.15f;
        K("radius1").baseValue = level + 16f;
        K("interval1").baseValue = 0.3f;
        // Level 2 gives 2.5 seconds, with radius1 18 and attack1 0.25.
        K("continueTime1").baseValue = 1.5f + level * 0.5f;
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);
        SE.circle.Gravitation(0.1f);
        SE.circle.effectObject = Effect.ThunderGravitation;
    }
}
