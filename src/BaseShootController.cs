/*
 * Base for ranged attack controllers: adds a needMP field and the ball events onShoot and
 * onBallDead; Attack only forwards to AttackController.
 */
using UnityEngine;
using UnityEngine.Events;

//远程武器
public class BaseShootController : AttackController
{
    public ShootControllerEvent onBallDead { get; set; } = new ShootControllerEvent();

    public ShootControllerEvent onShoot { get; set; } = new ShootControllerEvent();

    public int needMP;

    public override void Attack()
    {
        base.Attack();
    }


    public class ShootControllerEvent : UnityEvent<BaseBall>
    {
    }
}
