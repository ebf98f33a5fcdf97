/*
 * Uses SE.sprayFire from the role's main body each time BallShoot is called, without going through
 * Use. No K_Cooldown is assigned here. Each hit goes to the virtual SprayFireyHit, which is empty
 * here.
 */
using UnityEngine;

public class Skill_C008001 : BallSkill
{
    public new static string Name { get { return "喷火枪"; } }

    public override string valueTips { get { return "攻击有" + K(K_BallShootPR).value.P(100f).T() + "的概率" + SE.sprayFire.tip; } }

    protected override void PropertyHandle() {
        K(K_BallShootPR).baseValue = 0.1f;

        // Level 2 gives 0.35.
        K("attack1").baseValue = level * 0.05f + 0.25f;
        K("time1").baseValue = 1f;
        K("interval1").baseValue = 0.2f;

        SE.sprayFire.Init(K("attack1").value, K("time1").value, K("interval1").value);
        SE.sprayFire.onHitBody = SprayFireyHit;
        SE.sprayFire.effectObject = Effect.SprayFire;
    }

    protected override void BallShoot(BaseBall ball) {
        SE.sprayFire.Use(role.mainBody);
    }

    protected virtual void SprayFireyHit(Body body) {
    }
}
