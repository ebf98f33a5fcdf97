/*
 * A grade-3 ball skill capped at level 3 that, when a ball hits a body, adds Left extra lives to
 * that ball.
 */
using DG.Tweening;
using UnityEngine;
public class Skill_30012 : BallSkill
{
    public static string Name { get { return "顽强"; } }
    public override string valueTips { get { return "小球碰到怪物，" + S(K(K_BallHitPR).value.P()) + "概率增加此小球额外碰撞" + S(K("Left").value) + "次"; } }
    public override int grade { get { return 3; } }
    public override int maxLevel { get { return 3; } }
    protected override void PropertyHandle()
    {
        K("Left").baseValueLevelList.Adds(4, 5, 6);
        K(K_BallHitPR).baseValue = 0.05f;
    }
    protected override void BallHit(Body body, Ball ball)
    {
        // Left comes from the level list (4, 5 or 6) and is truncated to int before being added.
        ball.life += (int)K("Left").value;
    }
}
