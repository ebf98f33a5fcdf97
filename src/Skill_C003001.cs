/*
 * Launches a projectile on a ball shot and opens SE.circle where it collides. BallShoot calls Use.
 * UseHandle creates a ball of ballType at the role's shoot point, and when that ball collides it
 * uses SE.circle at the ball's position and kills the ball. Each circle hit goes to the virtual
 * CircleHit.
 */
using UnityEngine;

public class Skill_C003001 : BallSkill
{
    /// <summary>
    /// Set at the end of PropertyHandle, so a subclass can replace it after calling
    /// base.PropertyHandle.
    /// </summary>
    protected string ballType;

    public new static string Name { get { return "雷域"; } }

    public override string valueTips { get { return "攻击有" + S(K(K_BallShootPR).value.P(100f)) + "概率，" + SE.circle.tip + "，" + this.cooldownTip; } }

    protected override void PropertyHandle() {
        K(K_Cooldown).baseValue = 6f;
        K(K_BallShootPR).baseValue = 0.1f;

        K("attack1").baseValue = level * 0.05f + 0.15f;
        // Level 3 gives 7.
        K("radius1").baseValue = level + 4f;
        K("interval1").baseValue = 0.3f;
        K("continueTime1").baseValue = 3f;

        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);
        SE.circle.onHitBody = CircleHit;
        SE.circle.effectObject = Effect.ThunderCircle1;

        ballType = BallType.SKILL2002;
    }

    protected override void BallShoot(BaseBall v) {
        Use();
    }

    protected override void UseHandle() {
        var ball = ProjectileFactory.CreateBall(ballType, role, MissionManager.GetShootPoint(this.role));

        ball.onCollisionPart.AddListener(((ball_collision) => {
            SE.circle.Use(ball_collision.ball.transform.localPosition);
            ball.Kill(0f);
        }));
    }

    protected virtual void CircleHit(Body body) {
        Debug.Log(1);
    }
}
