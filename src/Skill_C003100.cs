/*
 * Turns the thunder circle into a wider, longer one with Gravitation(0.1f), a new effect object
 * and an 8-second base cooldown. CircleHit is emptied, so bodies hit get no extra effect here.
 */
using UnityEngine;

public class Skill_C003100 : Skill_C003001
{
    public new static string Name { get { return "万象天引"; } }
    public override string valueTips { get { return base.valueTips + "\n将敌人向中心吸引"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K(K_Cooldown).baseValue = 8f;

        K("attack1").baseValue = level * 0.05f + 0.05f;
        K("radius1").baseValue = level + 12f;
        K("interval1").baseValue = 0.4f;
        // Level 2 gives 2 seconds.
        K("continueTime1").baseValue = 1f + level * 0.5f;
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);
        SE.circle.Gravitation(0.1f);
        SE.circle.effectObject = Effect.ThunderGravitation;
    }

    protected override void CircleHit(Body body) {

    }
}
