/*
 * When a ball is shot and Extension.R passes for Pr, the skill calls Use, and UseHandle launches
 * BallCount projectile balls from the role's shoot point. Each ball carries a share of the role's
 * attack plus the role's crit values. On its first part collision it triggers the inherited field
 * effect at its own position and kills itself. PropertyHandle calls the base first, so the values
 * assigned after that call replace any the base set for the same keys.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class Skill_20011 : BallProduceSkill {
    protected string effectBall;

    public static string Name {
        get {
            return "电核过载";
        }
    }

    public override string valueTips {
        get {
            return "每次攻击都有" + S(K("Pr").value.P()) + "的概率扔出" + S(K("BallCount").value) + "个电立场，范围" + S(K("Radius").value) + "内，每" + S(K("HitInterval").value) + "秒造成" + S(K("AttackRate").value.P()) + "伤害";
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
        K("AttackRate").baseValue = level * 0.6f + 0.2f;
        K("Radius").baseValue = level * 0.1f + 0.4f;
        K("Pr").baseValue = 0.1f;
        K("BallCount").baseValue = 1;
        K(K_Cooldown).baseValue = 1f;
    }

    protected override void BallShoot(BaseBall bb) {
        // Once isDestroy is set, shots no longer spawn balls.
        if (isDestroy) return;
        if (Extension.R(K("Pr").value)) {
            Use();
        }
    }

    protected override void UseHandle() {
        for (int i = 0; i < K("BallCount").value; i++) {
            Vector3 shootPoint = MissionManager.GetShootPoint(role);
            // For index i the x offset is 25*i - 50 and the sideways force is 1000*i - 2000, so i
            // = 0 gives -50 and -2000 and i = 1 gives -25 and -1000. With BallCount 1, only the
            // first pair is used.
            Vector3 target = new Vector3(shootPoint.x + 25 * i - 50, shootPoint.y, shootPoint.z);

            Ball b = ProjectileFactory.CreateBall(effectBall, role, target);
            b.AddForce(new Vector2(1000 * i - 2000, 0), ForceMode2D.Force);
            // The attack is truncated before scaling, and adding 1 keeps the damage above
            // zero when attack times rate rounds down.
            b.attack = BigIntegerUtils.Multiply((BigInteger)role.property.attack.value, K("AttackRate").value); b.attack = b.attack + 1;
            b.criticalChance += role.property.criticalChance.value;
            b.criticalDamage += role.property.criticalDamage.value;

            b.life = 1;

            // The lambda captures this iteration's b, so each listener kills only its own ball.
            b.onCollisionPart.AddListener((bc) => {
                EffectTrigger(bc.ball.transform.position);
                b.Kill();
            });
        }
    }
}
