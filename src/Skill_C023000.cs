/*
 * A shot may launch a skill ball that opens SE.circle where it first collides. BallShoot calls
 * Use, UseHandle creates the ball, and the ball's collision listener starts the circle at its
 * position and kills the ball. When the circle ends, EndCircleHit moves each body that is not
 * irresistible to a random bottom spot. It then gives the role one attack buff scaled by how many
 * bodies the circle reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Skill_C023000 : BallSkill
{
    public static new string Name => "鬼域";

    public override string valueTips => "攻击有" + S(K(K_BallShootPR).value.P(100)) + "概率，" + SE.circle.tip +
        "\n将周围的敌人吸入中央，在时间结束传到底端，每吸入一个敌人提高" + K("attackBuff").value.P(100).T() + "攻击，持续" + K("timeBuff").value.T() + "秒";


    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 10;
        K(K_BallShootPR).baseValue = 0.1f;
        K("attack1").baseValue = level * 0.05f + 0.15f;
        K("radius1").baseValue = level + 12;
        K("interval1").baseValue = 0.3f;
        K("continueTime1").baseValue = 3;
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);
        SE.circle.onHitBody = CircleHit;
        SE.circle.onEndBodys = EndCircleHit;
        SE.circle.effectObject = Effect.DarkCircle;
        SE.circle.Gravitation(1);

        K("attackBuff").baseValue = level * 0.03f;
        K("timeBuff").baseValue = level + 10;
    }

    protected override void BallShoot(BaseBall v)
    {
        Use();
    }

    protected override void UseHandle()
    {
        var ball = ProjectileFactory.CreateBall(BallType.SKILL2002, role, MissionManager.GetShootPoint(role));

      
        ball.onCollisionPart.AddListener((bc) =>
        {
            SE.circle.Use(bc.ball.transform.localPosition);
            ball.Kill();
        });
    }

    /// <summary>
    /// Empty virtual hook; SE.circle.onHitBody is set to it.
    /// </summary>
    protected virtual void CircleHit(Body body)
    {

    }

    protected virtual void EndCircleHit(List<Body> bodys)
    {
        foreach (var body in bodys)
        {
            if (!body.role.irresistible)
            {
                MissionManager.Instance.currentScene.sceneController.RandomBottom(body.role.transform);
            }
        }
        var buff = new Buff(this, K("timeBuff").value);
        // The bonus scales with bodys.Count. At level 2, 0.06 per body with three bodies gives
        // 0.18 for 12 seconds; an empty list still adds a buff with 0.
        buff.SetAttack(K("attackBuff").value * bodys.Count);
        role.buffController.AddBuff(buff);
    }
}
