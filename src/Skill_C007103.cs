/*
 * Replaces the infinite ball's hit reaction. InfiniteBallHit does not call the base, so
 * Skill_C007002's repel blast no longer runs from it. When K("pr").value.R() is true, SE.boom and
 * SE.split both fire at the hit body's effectPoint. BoomHit then gives every body the boom reports
 * a timed defense buff.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_C007103 : Skill_C007003 {

    public new static string Name { get { return "星沉地动"; } }

    public override string valueTips {
        get {
            return base.valueTips + "\n碰撞有" + K("pr").value.P(100f).T() + "的概率将球引爆，对周围目标造成" + K("boomAttack").value.P(100f).T() + "伤害，护甲" + K("defense").value.T() + "，持续" + K("defensetime").value.T() + "秒"
                + "\n分裂出" + K("count_m").value.T() + "个小无限球";
        }
    }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        // Zero at level 0, and level 5 gives 0.15.
        K("pr").baseValue = level * 0.03f;
        K("boomRadius").baseValue = 8f;
        K("boomAttack").baseValue = level * 0.05f + 0.35f;
        // Level 3 gives -16.
        K("defense").baseValue = -10 - level * 2;
        K("defensetime").baseValue = 5f;
        SE.boom.Init(K("boomRadius").value, K("boomAttack").value, 0, 0);
        SE.boom.onHitBodys = BoomHit;
        SE.boom.effectObject = Effect.EarthBoom;

        K("count_m").baseValue = 4f;
        K("attack_m").baseValue = level * 0.05f + 0.45f;
        K("criticalChance_m").baseValue = 0f;
        K("criticalDamage_m").baseValue = 0f;
        // Each split ball gets 999 as its life after the (int) cast.
        K("life_m").baseValue = 999f;

        SE.split.Init((int)K("count_m").value, K("attack_m").value, K("criticalChance_m").value, K("criticalDamage_m").value, (int)K("life_m").value);
        SE.split.effectObject = BallType.SKILL2001;
    }

    protected override void InfiniteBallHit(Body body) {
        if (K("pr").value.R()) {
            SE.boom.Use(body.effectPoint);
            SE.split.Use(body.effectPoint);
        }
    }

    protected virtual void BoomHit(List<Body> list) {
        foreach (var v in list) {
            var b = new Buff(this, K("defensetime").value);
            // The same id is built for every target of this skill.
            b.id = uniqueID + "_" + id + "_defenseBuff";
            b.SetProperty("defense", K("defense").value, false);
            v.buffController.AddBuff(b);
        }
    }
}
