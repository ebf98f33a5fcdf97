/*
 * Casts SE.lightningChain from the body a ball hurt. BallHurt calls SE.lightningChain.Use directly
 * instead of going through Use(). Each chain hit goes to the virtual LightningChainHit, which does
 * nothing here.
 */
using UnityEngine;

public class Skill_C004001 : BallSkill
{
    public new static string Name { get { return "闪电链"; } }

    public override string valueTips { get { return "有" + S(K(K_BallHurtPR).value.P(100f)) + "概率对敌人释放闪电链，" + SE.lightningChain.tip + "，" + cooldownTip; } }

    protected override void PropertyHandle() {
        K(K_Cooldown).baseValue = 3f;
        // Level 1 gives 0.15.
        K(K_BallHurtPR).baseValue = level * 0.01f + 0.14f;

        // Cast to int when passed to Init. Level 2 gives 5.
        K("count1").baseValue = 3f + level;
        K("reduction1").baseValue = -0.3f;
        K("attack1").baseValue = level * 0.05f + 0.45f;
        SE.lightningChain.Init((int)K("count1").value, K("reduction1").value, K("attack1").value);
        SE.lightningChain.onHitBody = LightningChainHit;
        SE.lightningChain.effectObject = Effect.Lightning;
    }

    protected override void BallHurt(HurtData data) {
        SE.lightningChain.Use(data.sufferBody);
    }

    protected override void UseHandle() {
        base.UseHandle();
    }

    protected virtual void LightningChainHit(Body body) {

    }

}
