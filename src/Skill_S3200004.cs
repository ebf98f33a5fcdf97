/*
 * Explosion skill whose BallHit uses the shared boom at the hit body's effect point.
 * PropertyHandle sets K_BallHitPR to 0.02 and boomRadius to 0.5, and boomAttack equals level.
 */
using UnityEngine;

public class Skill_S3200004 : ExplosionSkill
{
    public static string Name
    {
        get
        {
            return "巨型炸药";
        }
    }

         public override string valueTips
    {
        get
		{
			return "攻击时有概率触发爆炸";
        }
    }

       protected override void PropertyHandle()
    {
        this.K(K_BallHitPR).baseValue = 0.02f;
        this.K("boomRadius").baseValue = 0.5f;
        this.K("boomAttack").baseValue = level * 1f;
        // Init reads both entries' values only after their base values are assigned above, so
        // moving this call earlier would hand it stale values.
        SE.boom.Init(K("boomRadius").value, K("boomAttack").value);
        SE.boom.effectObject = Effect.FireBoom1;
    }

       protected override void BallHit(Body body, Ball ball)
    {
        SE.boom.Use(body.effectPoint);
    }
}
