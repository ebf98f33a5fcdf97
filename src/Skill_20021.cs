/*
 * When an extra ball's hit is handled, ExtraHit starts a lightning chain on the struck body that
 * can jump LinksCount times (4, 5 or 6 by level). Active chains are kept in list, Loop updates
 * them, and each chain removes itself when its onEnd fires. Every chain hit restores Mp to the
 * role and hurts the body.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_20021 : BallExtraSkill {
    /// <summary>
    /// Chains are held here so that Loop can advance them each tick.
    /// </summary>
    private List<LightningChainEffect> list = new List<LightningChainEffect>();

    public static string Name {
        get {
            return "回魔闪电";
        }
    }

    public override string simpleTips {
        get {
            return "对触碰的敌人释放闪电链";
        }
    }

    public override string valueTips {
        get {
            return "攻击" + S(K(K_ExtraPR).value.P()) + "概率使小球碰触敌人时，有" + S(K(K_BallHitPR).value.P()) + "的概率释放闪电链，弹射" + S(K("LinksCount").value) + "次，造成" + S(K("AttackRate").value.P()) + "伤害，衰减" + S(K("Reduction").value.P()) + "，每次击中怪物回复魔法" + S(K("Mp").value) + "点";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        K("AttackRate").baseValue = 0.5f + level * 0.1f;
        K("LinksCount").baseValueLevelList.Adds(4, 5, 6);
        K(K_BallHitPR).baseValue = 0.25f;
        K("Reduction").baseValue = 0.3f;
        K("Mp").baseValue = 1f;
        K(K_ExtraPR).baseValue = 0.1f;
        K(K_Cooldown).baseValue = 1f;
        effectBall = "Stage/Missile/Ball/Skill3001BallPreb";
    }

    protected override void ExtraHit(BallCollision bc) {
        LightningChainEffect lcEffect = new LightningChainEffect();
        lcEffect.SetBody(bc.part.body, (int)K("LinksCount").value);
        lcEffect.onHit.AddListener(OnLightningChainHit);
        lcEffect.onEnd.AddListener((value) => {
            list.Remove(value);
        });
        list.Add(lcEffect);
    }

    protected override void Loop() {
        for (int i = 0; i < list.Count; i++) {
            list[i].Update();
        }
    }

    private void OnLightningChainHit(Body body, int count) {
        role.mpController.mp += K("Mp").value;
        // The rate is (1 - Reduction) raised to count, so with Reduction 0.3 a count of 2 gives
        // 0.7 * 0.7 = 0.49.
        Hurt(body, Mathf.Pow(1 - K("Reduction").value, count));
    }
}
