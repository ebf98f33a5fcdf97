/*
 * Each ball shot rolls Pr, and on success calls Use, whose handler spawns BallCount thunder balls
 * spread around the shoot point. Each ball is pushed sideways and carries scaled hero attack plus
 * the role's crit stats. On its first part collision, a ball triggers the circle effect at its
 * position and is killed.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class Skill_30018 : BallProduceSkill
{
    public static new string Name { get { return "雷球"; } }

    /// <summary>
    /// Prefab path for the spawned balls, set in PropertyHandle.
    /// </summary>
    protected string effectBall;

    public override string valueTips
    {
        get { return "每次攻击都有" + S(K("Pr").value.P()) + "的概率扔出" + S(K("BallCount").value) + "个雷球,每" + S(K("HitInterval").value) + "秒造成" + S(K("AttackRate").value.P()) + "伤害"; }
    }

    protected override void PropertyHandle()
    {
        // Base setup runs first, so the values set below override anything it assigns to the same
        // keys.
        base.PropertyHandle();
        effectBall = "Stage/Missile/Ball/Skill2002BallPreb";
        effectObj = Effect.ThunderCircle1;
        isActive = false;
        K("ContinueTime").baseValue = 1.5f;
        K("HitInterval").baseValue = 0.25f;
        // 1.0 at level 1 and 1.5 at level 3.
        K("AttackRate").baseValue = level * 0.25f + 0.75f;
        K("Radius").baseValue = 0.5f;
        K("Pr").baseValue = 0.1f;
        K("BallCount").baseValue = 4;
        K(K_Cooldown).baseValue = 1;
    }

    protected override void BallShoot(BaseBall bb)
    {
        // A destroyed skill ignores further shots.
        if (isDestroy) return;
        if (K("Pr").value.R())
        {
            Use();
        }
    }

    protected override void UseHandle()
    {
        for (int i = 0; i < K("BallCount").value; i++)
        {
            Vector3 ballv = MissionManager.GetShootPoint(role);
            // With BallCount 4, i runs 0 to 3: x offsets are -50, -25, 0 and 25, and the forces
            // below are -2000, -1000, 0 and 1000. The balls therefore fan out mostly to the left.
            Vector3 ballv3 = new Vector3(ballv.x + 25 * i - 50, ballv.y, ballv.z);
            Ball ball = ProjectileFactory.CreateBall(effectBall, role, ballv3);
            ball.AddForce(new Vector2(1000 * i - 2000, 0), ForceMode2D.Force);
            // Attack is truncated before scaling, so fractional attack is dropped.
            ball.attack = BigIntegerUtils.Multiply((System.Numerics.BigInteger)role.property.attack.value, K("AttackRate").value);
            // Adding 1 means a zero product still gives the ball an attack of 1.
            ball.attack += 1;
            ball.criticalChance += role.property.criticalChance.value;
            ball.criticalDamage += role.property.criticalDamage.value;
            ball.life = 1;
            ball.onCollisionPart.AddListener((bc) =>
            {
                // The effect fires at the ball's current position before the ball is killed by the
                // same listener.
                EffectTrigger(bc.ball.transform.position);
                ball.Kill();
            });
        }
    }
}
