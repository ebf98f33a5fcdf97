/*
 * On a ball hit the skill stores the struck body and calls Use. UseHandle plays a Boom3 effect at
 * that body, scaled 30 times, and hurts every body in bodyList at AttackRate (0.6 at level 1, plus
 * 0.2 per level).
 */
using UnityEngine;

public class Skill_20010 : BallSkill {
    private Body body;

    public static string Name {
        get {
            return "地图炮";
        }
    }

    public override string valueTips {
        get {
            return "每次碰撞有" + S(K(K_BallHitPR).value.P()) + "的概率,对全屏造成" + S(K("AttackRate").value.P()) + "攻击伤害";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        K(K_BallShootPR).baseValue = 1f;
        K(K_BallHitPR).baseValue = 0.02f;
        K("AttackRate").baseValue = level * 0.2f + 0.4f;
        K(K_Cooldown).baseValue = 1f;
    }

    protected override void BallHit(Body body, Ball ball) {
        // This field is how the body reaches UseHandle, so it has to be set before Use is called.
        this.body = body;
        Use();
    }

    protected override void UseHandle() {
        CreateEffect(Effect.Boom3, body.effectPoint, 0.5f).transform.localScale = new Vector3(30, 30, 30);
        Hurt(bodyList, K("AttackRate").value);
    }
}
