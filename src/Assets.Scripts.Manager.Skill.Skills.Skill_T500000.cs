/*
 * Ball skill in which each ball hit starts a LightningChainEffect on the struck body. The skill
 * keeps live chains in a list, advances them in Loop and removes each one when it raises onEnd.
 * Each chain hit calls OnLightningChainHit, which hurts that body with a factor that shrinks as
 * the count grows.
 */
using Assets.Scripts.Manager.Skill.Effector;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 闪电：被击中的敌人会遭受连锁闪电
/// </summary>
public class Skill_T500000 : BallSkill
{
    public static string Name => "雷";

    protected override void PropertyHandle()
    {
        K(K_BallShootPR).baseValue = 1;
        K("AttackRate").baseValue = 0.2f + level * 0.02f;
        K("LinksCount").baseValue = 3;
        K(K_BallHitPR).baseValue = 0.1f;
        K("ChainHitPr").baseValue = 0;
        K("Reduction").baseValue = 0.3f;
        K("DurationTimeBuff").fixedValue = 0;
        K("CriticalChanceBuff").baseValue = 0;
        K("CriticalDamageBuff").baseValue = 0;
        K("AttackSpeedHitBuff").baseValue = 0;

        this.effectURL = "Stage/Missile/Ball/Skill3001BallPreb";
    }

    private List<LightningChainEffect> list = new List<LightningChainEffect>();

    protected override void BallHit(Body body, Ball ball)
    {
        var linkEffect = new LightningChainEffect();
        // LinksCount is truncated to an int for SetBody.
        linkEffect.SetBody(body, (int)K("LinksCount").value);
        linkEffect.onHit.AddListener(OnLightningChainHit);
        linkEffect.onEnd.AddListener((value) =>
        {
            list.Remove(value);
        });
        list.Add(linkEffect);
    }

    protected override void Loop()
    {
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Update();
        }
    }

    private void OnLightningChainHit(Body body, int count)
    {
        // With Reduction 0.3, a count of 2 gives 0.7² = 0.49.
        Hurt(body, Mathf.Pow(1 - K("Reduction").value, count));
    }
}
