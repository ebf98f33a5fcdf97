/*
 * When a ball is shot and Extension.R passes for Pr (0.05), the skill calls Use, and UseHandle
 * throws BallCount thunder balls (three by default) from the role's shoot point. Each ball carries
 * the role's attack scaled by AttackRate (0.3 at level 1, plus 0.15 per level) and the role's crit
 * values. On its first part collision it triggers the inherited ThunderCircle1 field where it hit,
 * then kills itself.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class Skill_20018 : BallProduceSkill {
    protected string effectBall;

    public static string Name {
        get {
            return "雷球";
        }
    }

    public override string valueTips {
        get {
            return "每次攻击都有" + S(K("Pr").value.P()) + "的概率扔出" + S(K("BallCount").value) + "个雷球,每" + S(K("HitInterval").value) + "秒造成" + S(K("AttackRate").value.P()) + "伤害";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        base.PropertyHandle();
        effectBall = "Stage/Missile/Ball/Skill2002BallPreb";
        effectObj = Effect.ThunderCircle1;
        isActive = false;
        K("ContinueTime").baseValue = 1f;
        K("HitInterval").baseValue = 0.25f;
        K("AttackRate").baseValue = level * 0.15f + 0.15f;
        K("Radius").baseValue = 0.5f;
        K("Pr").baseValue = 0.05f;
        K("BallCount").baseValue = 3;
        K(K_Cooldown).baseValue = 1f;
    }

    protected override void BallShoot(BaseBall bb) {
        // Once isDestroy is set, shots stop spawning balls.
        if (isDestroy) return;
        if (Extension.R(K("Pr").value)) {
            Use();
        }
    }

    protected override void UseHandle() {
        for (int i = 0; i < K("BallCount").value; i++) {
            Vector3 shootPoint = MissionManager.GetShootPoint(role);
            // With three balls, i = 0, 1, 2 gives x offsets of -50, -25 and 0 and sideways forces
            // of -2000, -1000 and 0, which fans the balls out.
            Vector3 target = new Vector3(shootPoint.x + 25 * i - 50, shootPoint.y, shootPoint.z);

            Ball b = ProjectileFactory.CreateBall(effectBall, role, target);
            b.AddForce(new Vector2(1000 * i - 2000, 0), ForceMode2D.Force);
            // Truncating before scaling drops the fraction, and the +1 keeps the attack
            // above zero.
            b.attack = BigIntegerUtils.Multiply((BigInteger)role.property.attack.value, K("AttackRate").value); b.attack = b.attack + 1;
            b.criticalChance += role.property.criticalChance.value;
            b.criticalDamage += role.property.criticalDamage.value;

            b.life = 1;

            // Each listener captures its own iteration's b, so a collision kills only that ball.
            b.onCollisionPart.AddListener((bc) => {
                EffectTrigger(bc.ball.transform.position);
                b.Kill();
            });
        }
    }
}
