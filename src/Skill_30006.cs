/*
 * A grade-3 ball skill that, on each ball hit, damages every monster-layer collider in a circle
 * around the ball at AttackRate times attack.
 */
using DG.Tweening;
using UnityEngine;
public class Skill_30006 : BallSkill
{
    public static string Name { get { return "火焰路径"; } }
    public override string valueTips { get { return "碰触的敌人有" + S(K(K_BallHitPR).value.P()) + "概率造成" + S("0.5") + "范围内，小球的" + S(K("AttackRate").value.P()) + "伤害"; } }
    public override int grade { get { return 3; } }
    protected override void PropertyHandle()
    {
        K(K_BallShootPR).baseValue = 1;
        K(K_BallHitPR).baseValue = 1;
        K("AttackRate").baseValue = level * 0.05f;
        K("Radius").baseValue = 0.2f;
    }
    protected override void BallHit(Body body, Ball ball)
    {
        // The mask has only the Monster layer bit set; the radius passed is the literal 5, and the
        // Radius value is not used. Level 1 gives AttackRate 0.05.
        Hurt(ball.transform.position, 5, 1 << LayerMask.NameToLayer("Monster"), K("AttackRate").value);
    }
}
