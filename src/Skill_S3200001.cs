/*
 * Explosion skill whose BallShoot calls Use. PropertyHandle sets K_BallShootPR to 0.01, the
 * explosion effect path, ContinueTime 3 and HitInterval 0.2.
 */
using UnityEngine;

public class Skill_S3200001 : ExplosionSkill
{
    public static string Name
    {
        get
        {
            return "潘多拉魔盒";
        }
    }

         public override string simpleTips
    {
        get
		{
			return "盒子和女人之间你毫不犹豫的选择了盒子";
        }
    }

         public override string valueTips
    {
        get
		{
			return "攻击时有小概率触发一个神奇的效果";
        }
    }

       protected override void PropertyHandle()
    {
        K(K_BallShootPR).baseValue = 0.01f;
        effectObj = "Effect/Skill/Boom/BigBoom1/Explosion";
        this.K("ContinueTime").baseValue = 3f;
		this.K("HitInterval").baseValue = 0.2f;
		// AttackRate grows by 0.5 per level, e.g. 1 + 2 × 0.5 = 2 at level 2.
		this.K("AttackRate").baseValue = 1f + level * 0.5f;
	}

       protected override void BallShoot(BaseBall ball)
    {
        Use();
    }
}
