/*
 * When a monster dies, BallKill plays a FireBoom1 effect at the dead body's effect point. It then
 * finds every Monster-layer collider within six times Radius (6 with Radius 1) and passes each one
 * to OnTriggerMonsterEnter. That method adds a burning buff and hurts the body at AttackRate: 1.25
 * at level 1, plus 0.25 per level.
 */
using UnityEngine;

public class Skill_20016 : BallSkill {
    public static string Name {
        get {
            return "火体遗言";
        }
    }

    public override string valueTips {
        get {
            return "怪物死亡后有" + S(K(K_BallKillPR).value.P()) + "几率爆炸,对周围造成" + S(K("AttackRate").value.P()) + "英雄攻击伤害";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        K(K_BallKillPR).baseValue = 0.02f;
        K("Radius").baseValue = 1f;
        K("AttackRate").baseValue = level * 0.25f + 1f;
    }

    protected override void BallKill(Body body) {
        var go = ObjectProp.Instantiate(Effect.FireBoom1, MonoSingleton<SceneManager>.Instance.effectBox);
        // The point is set as a local position under effectBox, and the overlap search below reads
        // the resulting world position.
        go.transform.localPosition = body.effectPoint;
        go.transform.localScale = new Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
        go.AddComponent<ParticleAutoDestruction>();

        Collider2D[] cols = Physics2D.OverlapCircleAll(go.transform.position, 6 * K("Radius").value, 1 << LayerMask.NameToLayer("Monster"));
        foreach (var col in cols) {
            OnTriggerMonsterEnter(col);
        }
    }

    private void OnTriggerMonsterEnter(Collider2D collider) {
        // Colliders without a Body component get no buff and no damage.
        Body body = collider.GetComponent<Body>();
        if (body) {
            Buff buff = new Buff(this, K("EndBuffDurationTime").value);
            buff.id = uniqueID + "_" + id;
            buff.SetBurning(AttackRate(K("EndBuffAttackRate").value));
            body.buffController.AddBuff(buff);
            base.Hurt(body, K("AttackRate").value);
        }
    }
}
