/*
 * A grade-3 extra-ball skill whose extra ball, on hitting a part, starts a lightning chain from
 * that part's body. Every active chain is a LightningChainEffect held in list. Loop calls Update
 * on each chain, the chain reports each hit and its jump count to OnLightningChainHit, and its
 * onEnd callback takes it back out of list.
 */
using System.Collections.Generic;
using UnityEngine;
public class Skill_30011 : BallExtraSkill
{
    public static string Name { get { return "强焰闪电"; } }
    public override string simpleTips { get { return "对触碰的敌人释放闪电链"; } }
    /// <summary>
    /// Reduction is negative, so it is negated to show the per-jump increase as a positive
    /// percentage.
    /// </summary>
    public override string valueTips { get { return "攻击有" + S(K(K_ExtraPR).value.P()) + "概率额外扔出一个球，碰撞怪物时" + S(K(K_BallHitPR).value.P()) + "概率施放闪电链,弹射" + S(K("LinksCount").value) + "次,造成" + S(K("AttackRate").value.P()) + "伤害,每次伤害递增" + S((K("Reduction").value * -1).P()); } }
    public override int grade { get { return 3; } }
    List<LightningChainEffect> list = new List<LightningChainEffect>();
    protected override void PropertyHandle()
    {
        // Level 1 gives 0.5 + 0.1 = 0.6 of attack for the first jump.
        K("AttackRate").baseValue = 0.5f + level * 0.1f;
        K("LinksCount").baseValueLevelList.Adds(6, 7, 8);
        K(K_BallHitPR).baseValue = 0.2f;
        K("Reduction").baseValueLevelList.Adds(-0.1f, -0.2f, -0.3f);
        K(K_ExtraPR).baseValue = 0.1f;
        K(K_Cooldown).baseValue = 1f;
        effectBall = "Stage/Missile/Ball/Skill3001BallPreb";
    }
    protected override void ExtraHit(BallCollision bc)
    {
        LightningChainEffect lightningChainEffect = new LightningChainEffect();
        // LinksCount is truncated to int to give the jump count.
        lightningChainEffect.SetBody(bc.part.body, (int)K("LinksCount").value);
        lightningChainEffect.onHit.AddListener(OnLightningChainHit);
        lightningChainEffect.onEnd.AddListener(value =>
        {
            list.Remove(value);
        });
        list.Add(lightningChainEffect);
    }
    protected override void Loop()
    {
        // An index loop is used instead of foreach, so an onEnd removal during Update does not
        // invalidate an enumerator.
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Update();
        }
    }
    private void OnLightningChainHit(Body body, int count)
    {
        // Level 1 has Reduction -0.1, so jump 2 deals 1.1^2 = 1.21 times the AttackRate damage.
        Hurt(body, K("AttackRate").value * Mathf.Pow(1 - K("Reduction").value, count));
    }
}
