/*
 * On an extra hit, a lightning chain starts from the struck body with up to LinksCount links. The
 * skill keeps every live chain in a list, advances each one from Loop, and drops it when the
 * chain's onEnd fires. Each chain hit restores Mp and deals damage that shrinks geometrically with
 * the hit count.
 */
using System.Collections.Generic;
using UnityEngine;

public class Skill_30016 : BallExtraSkill
{
    public static new string Name { get { return "强魔闪电"; } }

    public override string simpleTips
    {
        get { return "对触碰的敌人释放闪电链"; }
    }

    public override string valueTips
    {
        get { return "攻击" + S(K(K_ExtraPR).value.P()) + "概率额外扔出一个小球，有" + S(K(K_BallHitPR).value.P()) + "的概率释放闪电链，弹射" + S(K("LinksCount").value) + "次，造成" + S(K("AttackRate").value.P()) + "伤害，衰减" + S(K("Reduction").value.P()) + "，每次击中怪物回复魔法" + S(K("Mp").value) + "点"; }
    }

    public override int grade { get { return 3; } }

    protected override void PropertyHandle()
    {
        // Level 1 gives 1.3 and level 3 gives 1.9.
        K("AttackRate").baseValue = 1 + level * 0.3f;
        K("LinksCount").baseValueLevelList.Adds(7, 11, 15);
        K(K_BallHitPR).baseValue = 0.2f;
        K("Reduction").baseValue = 0.15f;
        K("Mp").baseValue = 1;
        K(K_ExtraPR).baseValue = 0.1f;
        K(K_Cooldown).baseValue = 1;
        effectBall = "Stage/Missile/Ball/Skill3001BallPreb";
    }

    /// <summary>
    /// This skill only advances the chains held here, through Loop; a chain removed from the list
    /// is no longer updated by it.
    /// </summary>
    private List<LightningChainEffect> list = new List<LightningChainEffect>();

    protected override void ExtraHit(BallCollision bc)
    {
        LightningChainEffect lc = new LightningChainEffect();
        lc.SetBody(bc.part.body, (int)K("LinksCount").value);
        lc.onHit.AddListener(OnLightningChainHit);
        // The end callback receives the finished chain and removes it, so the list holds only
        // chains still running.
        lc.onEnd.AddListener((value) =>
        {
            list.Remove(value);
        });
        list.Add(lc);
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
        // Mp is restored on every chain hit, not once per chain.
        role.mpController.mp += K("Mp").value;
        // The damage multiplier is (1 - Reduction)^count: with Reduction 0.15, count 1 gives 0.85
        // and count 2 gives 0.7225.
        Hurt(body, Mathf.Pow(1 - K("Reduction").value, count));
    }
}
