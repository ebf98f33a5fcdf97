/*
 * Fires SE.mapGun when a ball hits a body. BallHit stores the body and ball in fields and calls
 * Use, and UseHandle aims at the stored body's effectPoint and shakes the camera. PropertyHandle
 * passes its numbers to SE.mapGun.Init and binds OnHitBodysHandle as the hit callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_100020_Base : BallSkill {

    public new static string Name { get { return "地图炮"; } }

    public override string valueTips { get { return "有" + S(K(K_BallHitPR).value.P(100f)) + "概率，" + SE.mapGun.tip + "，" + cooldownTip; } }

    protected override void PropertyHandle() {
        K(K_Cooldown).baseValue = 10f;
        K(K_BallHitPR).baseValue = 0.1f;

        // Grows 0.1 per level, so level 3 gives 0.7.
        K("mapGunAttack").baseValue = level * 0.1f + 0.4f;
        K("mapGunCriticalChance").baseValue = 0f;
        K("mapGunCriticalDamage").baseValue = 0f;

        SE.mapGun.effectObject = Effect.MapBoomIce;
        SE.mapGun.Init(K("mapGunAttack").value, K("mapGunCriticalChance").value, K("mapGunCriticalDamage").value);
        SE.mapGun.onHitBodys = OnHitBodysHandle;
    }

    protected override void BallHit(Body body, Ball ball) {
        this.body = body;
        this.ball = ball;
        Use();
    }

    protected override void UseHandle() {
        SE.mapGun.Use(body.effectPoint);
        ShakeCamera.Shake(3f);
        cv = body.role.transform.position;
    }

    /// <summary>
    /// Empty here. The callback is bound to a virtual method, so a subclass override runs in its
    /// place.
    /// </summary>
    protected virtual void OnHitBodysHandle(List<Body> list) {
    }

    private Vector2 cv;
    private Body body;
    private Ball ball;
}
