/*
 * Fires one ball per attack from the role's shoot point, pushing it downward, copying attack,
 * critical and life stats from the role's properties and forwarding the ball's hit, kill and death
 * events through this controller.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ShootBallController : BaseShootController
{
    public override void AttackHandle()
    {
        if (MonoSingleton<MissionManager>.Instance.currentScene == null)
        {
            return;
        }
        onWantAttack.Invoke();
        if (bulletStyleList.Count == 0)
        {
            // With no styles the list is replaced by one holding BALL; the last entry of the list
            // picks the ball type.
            bulletStyleList = new List<string>
            {
              BallType.BALL
            };
        }
        Ball ball = ProjectileFactory.CreateBall(bulletStyleList[bulletStyleList.Count - 1], role, MissionManager.GetShootPoint(role));
        ball.AddForce(Vector2.down * 40f, ForceMode2D.Impulse);
        ball.attack = role.property.attack.bigValue;
        ball.criticalChance = role.property.criticalChance.value;
        ball.criticalDamage = role.property.criticalDamage.value;
        ball.life = (int)role.property.ballLife.value;
        ball.onWantHit.AddListener(delegate (HurtData data)
        {
            onWantHit.Invoke(data);
        });
        ball.onHit.AddListener(delegate (HurtData data)
        {
            onHit.Invoke(data);
        });
        ball.onKill.AddListener(delegate (HurtData data)
        {
            onKill.Invoke(data);
        });
        ball.hurtElement = hurtElement;
        if ((bool)role.animeImage)
        {
            role.animeImage.Attack();
        }
        ball.onDead.AddListener(delegate (GameProp value)
        {
            onBallDead.Invoke(ball);
        });
        // onShoot fires last, after stats and listeners are set.
        onShoot.Invoke(ball);
    }
}
