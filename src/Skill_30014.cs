/*
 * A grade-3 ball skill that gives each part a ball collides with a timed frost slow. It also
 * spawns small fragment balls when a ball hits a body and when a ball dies. BallHit and BallDead
 * share GetSmallBall, which scales the owner role's attack by SmallBallAttackAdd and sets each
 * fragment's size, crit values and life. This class never rolls the K_ probabilities set in
 * PropertyHandle itself.
 */
using System;
using UnityEngine;
public class Skill_30014 : BallSkill
{
    public static string Name { get { return "冰球"; } }
    public override string simpleTips { get { return "触碰到破碎出多个碎片,当球破碎时有一定几率分裂出多个球"; } }
    public override string valueTips
    {
        get
        {
            return "攻击造成寒冷Debuff" + S(K("DurationTimeBuff").value) + "秒，" + S(K("MoveSpeedBuff").value.P()) + "移动速度，每次碰撞" + S(K("K_BallHitPR").value.P()) + "分裂出," + S(K("SpliteTriggerCount").value) + "个小球,结束时" + S(K("K_BallDeadPR").value.P()) + "分裂出," + S(K("SpliteDeadCount").value) + "个小球,造成" + S(K("SmallBallAttackAdd").value.P()) + "的伤害";
        }
    }
    public override int grade { get { return 3; } }
    public override int maxLevel { get { return 3; } }
    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        K("SpliteTriggerCount").baseValue = 5;
        K("SpliteDeadCount").baseValue = 5;
        K("SmallBallLife").baseValue = 1;
        // Level 1 gives fragments 1 + 0.5 = 1.5 times the role's attack.
        K("SmallBallAttackAdd").baseValue = 1 + level * 0.5f;
        K("DurationTimeBuff").baseValue = 5;
        // The slow deepens by 0.1 per level (-0.1 at level 1) and is floored at -0.7.
        K("MoveSpeedBuff").baseValue = -level * 0.1f;
        K("MoveSpeedBuff").baseValueMin = -0.7f;
        K(K_BallShootPR).baseValue = 1f;
        K(K_BallHitPR).baseValue = 0.2f;
        K(K_BallDeadPR).baseValue = 0.2f;
    }
    protected override void CollisionPartHandle(BallCollision bc)
    {
        // The base collision handling runs before the frost buff is added.
        base.CollisionPartHandle(bc);
        Buff buff = new Buff(this, K("DurationTimeBuff").value);
        buff.id = uniqueID + "_" + id;
        buff.SetFrost(K("MoveSpeedBuff").value);
        bc.part.body.buffController.AddBuff(buff);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        // The float count of 5 gives five fragments per hit.
        for (int i = 0; i < K("SpliteTriggerCount").value; i++)
        {
            // Each fragment starts at the source ball's anchored position with a random impulse
            // from -50 to 49 on each axis.
            GetSmallBall(BallType.SKILL2001, ball.role, ball.rectTransform.anchoredPosition3D).AddForce(new Vector2(UnityEngine.Random.Range(-50, 50), UnityEngine.Random.Range(-50, 50)), ForceMode2D.Impulse);
        }
    }
    protected override void BallDead(Ball ball)
    {
        for (int i = 0; i < K("SpliteDeadCount").value; i++)
        {
            GetSmallBall(BallType.SKILL2001, ball.role, ball.rectTransform.anchoredPosition3D).AddForce(new Vector2(UnityEngine.Random.Range(-50, 50), UnityEngine.Random.Range(-50, 50)), ForceMode2D.Impulse);
        }
    }
    private Ball GetSmallBall(string type, Role role, Vector3 v)
    {
        Ball ball = ProjectileFactory.CreateBall(type, role, v);
        // Fragments are drawn at 30 percent of normal scale.
        ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        // Attack is truncated to a whole BigInteger before the multiply, so fractions are lost. The +1
        // keeps the minimum at 1.
        ball.attack = ((System.Numerics.BigInteger)role.property.attack.value).Multiply(K("SmallBallAttackAdd").value);
        ball.attack += 1;
        ball.criticalChance += K("SmallBallCriticalChanceAdd").value;
        ball.criticalDamage += K("SmallBallCriticalDamageAdd").value;
        // SmallBallLife is truncated to int, so each fragment gets one life.
        ball.life = (int)K("SmallBallLife").value;
        return ball;
    }
}
