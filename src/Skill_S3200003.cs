/*
 * Explosion skill whose BallShoot calls Use and whose UseHandle runs the shared earthquake.
 * PropertyHandle sets K_Cooldown to 8 and K_BallShootPR to 0.1. It passes Init a first argument of
 * 0.35 + 0.2 per level, e.g. 0.75 at level 2.
 */
using UnityEngine;

public class Skill_S3200003 : ExplosionSkill
{
    public static string Name
    {
        get
        {
            return "大地护符";
        }
    }

         public override string valueTips
    {
        get
		{
			return "攻击时有小概率触发大地的力量";
        }
    }

       protected override void PropertyHandle()
    {
        this.K(K_Cooldown).baseValue = 8f;
        this.K(K_BallShootPR).baseValue = 0.1f;
		SE.earthquake.Init(level * 0.2f + 0.35f, 0.2f, 4);
	}

       protected override void BallShoot(BaseBall ball)
    {
        Use();
    }

    protected override void UseHandle()
    {
        SE.earthquake.Use();
    }
}
