/*
 * On each ball hit the skill spawns a FireBoom1 effect at the ball, sizes it by Radius and lets it
 * destroy itself. It then hurts monsters around that point at AttackRate: 0.7 at level 1, plus 0.2
 * per level.
 */
using UnityEngine;

public class Skill_20014 : BallSkill {
    public static string Name {
        get {
            return "分裂攻击";
        }
    }

    public override string valueTips {
        get {
            return "攻击有" + S(K(K_BallShootPR).value.P()) + "的概率,使小球变为范围伤害，造成" + S(K("AttackRate").value.P()) + "伤害";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        K(K_BallShootPR).baseValue = 0.1f;
        K(K_BallHitPR).baseValue = 0.01f;
        K("AttackRate").baseValue = level * 0.2f + 0.5f;
    }

    protected override void BallHit(Body body, Ball ball) {
        var go = ObjectProp.Instantiate(Effect.FireBoom1, MonoSingleton<SceneManager>.Instance.effectBox);
        go.transform.position = ball.transform.position;
        go.transform.localScale = new Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
        go.AddComponent<ParticleAutoDestruction>();
        // The damage circle has a fixed radius of 1, separate from the Radius used for the
        // effect's scale.
        Hurt(go.transform.position, 1, 1 << LayerMask.NameToLayer("Monster"), K("AttackRate").value);
    }
}
