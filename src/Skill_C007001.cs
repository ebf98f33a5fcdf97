/*
 * Uses SE.infiniteBall on a ball shot. BallShoot calls Use, UseHandle uses the effect, and each
 * hit goes to the virtual InfiniteBallHit, which is empty here. PropertyHandle sets a 3-second
 * base cooldown and passes attack and zero crit values to Init.
 */
using UnityEngine;

public class Skill_C007001 : BallSkill
{
    public new static string Name { get { return "无限球"; } }

    public override string valueTips { get { return "攻击有" + K(K_BallShootPR).value.P(100f).T() + "的概率" + SE.infiniteBall.tip; } }

    protected override void PropertyHandle() {
        K(K_Cooldown).baseValue = 3f;
        K(K_BallShootPR).baseValue = 0.1f;

        // Level 2 gives 0.55.
        K("attack1").baseValue = level * 0.05f + 0.45f;
        K("criticalChance1").baseValue = 0f;
        K("criticalDamage1").baseValue = 0f;
        SE.infiniteBall.Init(K("attack1").value, K("criticalChance1").value, K("criticalDamage1").value);
        SE.infiniteBall.effectObject = BallType.SKILL2001;
        SE.infiniteBall.onHitBody = InfiniteBallHit;
    }

    protected virtual void InfiniteBallHit(Body body) {

    }

    protected override void BallShoot(BaseBall v) {
        Use();
    }

    protected override void UseHandle() {
        SE.infiniteBall.Use();
    }
}
