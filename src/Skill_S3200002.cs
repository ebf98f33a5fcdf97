/*
 * Ball skill whose BallShoot fires the shared shockingThunderclap at a random x between
 * petTopRect's edges, at that rect's local y. It also turns monsters killed by this skill into
 * thunder corpses. PropertyHandle sets K_BallShootPR to 0.05 and calls Init(10) on the
 * thunderclap.
 */
using System;

using UnityEngine;

public class Skill_S3200002 : BallSkill
{
    public static string Name
    {
        get
        {
            return "托尔的锤子";
        }
    }

         public override string simpleTips
    {
        get
		{
			return "由于内心充满了正义，你轻松的拿起了它";
        }
    }

         public override string valueTips
    {
        get
		{
			return "攻击时有小概率触发一个巨大的闪电";
        }
    }

       protected override void PropertyHandle()
    {
		this.K(K_BallShootPR).baseValue = 0.05f;
		SE.shockingThunderclap.Init(10f);
	}

    protected override void BallShoot(BaseBall ball)
    {
        Rect _rect = MonoSingleton<SceneManager>.Instance.petTopRect.rect;
        SE.shockingThunderclap.Use(new Vector2(UnityEngine.Random.Range(_rect.xMax, _rect.xMin), MonoSingleton<SceneManager>.Instance.petTopRect.localPosition.y));
    }

       protected override void MonsterDead(HurtData data)
    {
        // Only deaths caused by this very skill instance, on a monster not already a corpse,
        // become a corpse; the corpse is built from the thunderclap's attack point and the vector
        // (500, 1000).
        if (data.source is Skill && (data.source as Skill) == this && data.dead && !(data.sufferBody.role as Monster).isCorpse)
        {
            CorpseManager.CreateCorpseThunder(data.sufferBody.role as Monster, SE.shockingThunderclap.attackPoint, new Vector2(500f,1000f));
        }
    }
}
