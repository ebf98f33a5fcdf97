/*
 * Each time a ball is shot, fires one extra ball of type effectBall when Extension.R returns true
 * for K(K_ExtraPR).value; the extra ball copies the role's current stats and passes every part
 * collision to ExtraHit, which subclasses override.
 */
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class BallExtraSkill : BallSkill
{
    protected string K_ExtraPR = "ExtraPR";
    protected string effectBall;

    protected override void BallShoot(BaseBall bb)
    {
        if (Extension.R(K(K_ExtraPR).value))
        {
            Use();
        }
    }
    protected override void UseHandle()
    {
        Vector3 v = MissionManager.GetShootPoint(role);
        //创建新球
        var ball = ProjectileFactory.CreateBall(effectBall, role, v);
        // The float attack is truncated before adding one, so an attack of 12.7 gives the extra
        // ball 13.
        ball.attack = (int)role.property.attack.value + 1;
        ball.criticalChance += role.property.criticalChance.value;
        ball.criticalDamage += role.property.criticalDamage.value;
        ball.life = (int)role.property.ballLife.value;
        ball.onCollisionPart.AddListener( bc => { ExtraHit(bc); });
    }

    protected virtual void ExtraHit(BallCollision bc) { }
}
