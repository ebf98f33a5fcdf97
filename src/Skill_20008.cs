/*
 * Gives a struck ball extra collisions. BallHit adds Left to the ball's life, where Left comes
 * from the list 1, 2, 3.
 */
using System.Numerics;
using UnityEngine;

public class Skill_20008 : BallSkill
{
	public static string Name
	{
		get
		{
			return "顽强";
		}
	}

	public override string valueTips
	{
		get
		{
			return "小球碰到怪物，" + S(K(K_BallHitPR).value.P(100)) + "概率增加此小球额外碰撞" + S(K("Left").value) + "次";
		}
	}

	public override int grade
	{
		get
		{
			return 2;
		}
	}

	public override int maxLevel
	{
		get
		{
			return 3;
		}
	}

	protected override void PropertyHandle()
	{
		K("Left").baseValueLevelList.Adds(new float[]{1f,2f,3f});
		K(K_BallHitPR).baseValue = 0.03f;
	}

	protected override void BallHit(Body body, Ball ball)
	{
		// The int cast drops any fraction of Left.
		ball.life += (int)K("Left").value;
	}
}
