/*
 * A grade-3 ball skill that puts a slow and armor-loss debuff on whatever part a ball collides
 * with. It also spawns small fragment balls when a ball hits a body and when a ball dies. BallHit
 * and BallDead both build fragments through GetSmallBall, which scales the owner role's attack by
 * SmallBallAttackAdd. PropertyHandle sets the K_ probabilities shown in the tooltip, but this
 * class never rolls them itself.
 */
using System;
using UnityEngine;

public class Skill_30003 : BallSkill
{
    public static string Name { get { return "湮灭"; } }
    public override string simpleTips { get { return "触碰到破碎出多个碎片,当球破碎时有一定几率分裂出多个球"; } }
    public override string valueTips
    {
        get
        {
            return "攻击有" + S(K(K_BallShootPR).value.P()) + "概率，造成目标护甲" + S(K("Armor").value) + "，攻击速度减少" + S(K("SufferAttackBuff").value.P()) + "，移动速度减少" + S(K("MoveSpeedBuff").value.P()) + "，与" + S(K(K_BallHitPR).value.P()) + "概率分裂" + S(K("SpliteTriggerCount").value) + "碎片，结束时" + S(K(K_BallDeadPR).value.P()) + "概率在分裂" + S(K("SpliteDeadCount").value) + "个碎片";
        }
    }
    public override int grade { get { return 3; } }
    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        K("SpliteTriggerCount").baseValue = 4;
        K("SpliteDeadCount").baseValue = 4;
        K("SmallBallLife").baseValue = 1;
        // This is the fragment attack factor; level 1 gives 0.4 + 0.1 = 0.5 of the role's attack.
        K("SmallBallAttackAdd").baseValue = 0.4f + level * 0.1f;
        K("DurationTimeBuff").baseValue = 3;
        K("SufferAttackBuff").baseValueLevelList.Adds(0.1f, 0.2f, 0.4f);
        // The slow magnitude drops by 0.1 per level (0.3 at level 1), and the next line sets its
        // floor at -0.7.
        K("MoveSpeedBuff").baseValue = -level * 0.1f + 0.4f;
        K("MoveSpeedBuff").baseValueMin = -0.7f;
        // The armor change scales with level; level 1 gives -(1 + 2) * 2 = -6 defense.
        K("Armor").baseValue = -(level + 2) * 2;
        K(K_BallShootPR).baseValue = 0.1f;
        K(K_BallHitPR).baseValue = 0.1f;
        K(K_BallDeadPR).baseValue = 0.2f;
    }
    protected override void CollisionPartHandle(BallCollision bc)
    {
        // The base collision handling runs before the debuff is applied.
        base.CollisionPartHandle(bc);
        Buff buff = new Buff(this, K("DurationTimeBuff").value);
        buff.id = uniqueID + "_" + id;
        buff.SetFrost(K("MoveSpeedBuff").value);
        buff.SetProperty("defense", K("Armor").value, false);
        bc.part.body.buffController.AddBuff(buff);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        // The count is a float compared with an int, so a count of 4.5 would spawn five fragments
        // (i = 0 to 4).
        for (int i = 0; i < K("SpliteTriggerCount").value; i++)
        {
            // Each fragment appears at the source ball's anchored position and gets a random
            // impulse from -50 to 49 on each axis, because the int Random.Range excludes its
            // maximum.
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
        // Attack is converted to BigInteger before the multiply, so any fraction is dropped. Attack
        // values above int range are kept by this conversion.
        ball.attack = ((System.Numerics.BigInteger)role.property.attack.value).Multiply(K("SmallBallAttackAdd").value);
        ball.attack += 1;
        ball.criticalChance += K("SmallBallCriticalChanceAdd").value;
        ball.criticalDamage += K("SmallBallCriticalDamageAdd").value;
        // SmallBallLife is truncated to int, so the base value of 1 gives each fragment one life.
        ball.life = (int)K("SmallBallLife").value;
        return ball;
    }

}
