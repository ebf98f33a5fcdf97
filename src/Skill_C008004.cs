/*
 * Adds a second SprayFireSkillEffector to the parent skill, set up with the same attack, time and
 * interval values. Each time BallShoot runs, it is used on one ally picked at random from
 * MissionManager.GetAllSurvivalAlly(false).
 */
using System;

using UnityEngine;

public class Skill_C008004 : Skill_C008003
{
    #region 基础

    public static new string Name => "喷火枪Ⅳ";

    public override string valueTips => base.valueTips + "\n随机一个宠物和你一起喷射";

    Assets.Scripts.Manager.Skill.Effector.SprayFireSkillEffector sfse;

    #endregion
    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // Level 1 gives an attack1 of 0.7, and the same three values configure both sprayFire and
        // the new effector.
        K("attack1").baseValue = level * 0.05f + 0.65f;
        K("time1").baseValue = 1f;
        K("interval1").baseValue = 0.2f;

        SE.sprayFire.Init(K("attack1").value, K("time1").value, K("interval1").value);
        // A new effector is created on every PropertyHandle call, replacing the previous one.
        sfse = new Assets.Scripts.Manager.Skill.Effector.SprayFireSkillEffector();
        sfse.Init(K("attack1").value, K("time1").value, K("interval1").value);
        sfse.effectObject = Effect.SprayFire;
        sfse.skill = this;
    }
    protected override void BallShoot(BaseBall ball)
    {
        base.BallShoot(ball);

        var l = MissionManager.GetAllSurvivalAlly(false);

        // With int bounds, Random.Range excludes the upper bound, so the index stays inside the
        // list. An empty list skips the effector.
        if (l.Count > 0)
            sfse.Use(l[UnityEngine.Random.Range(0, l.Count)]);
    }
}
