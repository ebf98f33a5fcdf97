/*
 * ExtraHit starts a lightning chain on the body that an extra ball struck, jumping LinksCount
 * times (5, 6 or 7 by level), and BallHitPR is 0.15, 0.2 or 0.25 by level. The chains are kept in
 * list, Loop updates them, and each chain removes itself on onEnd. Each chain hit hurts the body
 * with a decaying rate.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_20027 : BallExtraSkill {
    /// <summary>
    /// Holds the active chains so that Loop can update them.
    /// </summary>
    private List<LightningChainEffect> list = new List<LightningChainEffect>();

    public static string Name {
        get {
            return "闪电之力";
        }
    }

    public override string simpleTips {
        get {
            return "对触碰的敌人释放闪电链";
        }
    }

    public override string valueTips {
        get {
            return "攻击有" + S(K(K_ExtraPR).value.P()) + "概率额外扔出一个球，碰撞怪物时" + S(K(K_BallHitPR).value.P()) + "概率施放闪电链,弹射" + S(K("LinksCount").value) + "次,造成" + S(K("AttackRate").value.P()) + "伤害,伤害衰减" + S(K("Reduction").value.P());
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        K("AttackRate").baseValue = 0.5f + level * 0.1f;
        K("LinksCount").baseValueLevelList.Adds(5, 6, 7);
        K(K_BallHitPR).baseValueLevelList.Adds(0.15f, 0.2f, 0.25f);
        K("Reduction").baseValue = 0.3f;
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
        // With Reduction 0.3 the rate is 0.7 raised to count, so count 1 gives 0.7 and count 3
        // gives 0.343.
        Hurt(body, Mathf.Pow(1 - K("Reduction").value, count));
    }
}
