/*
 * Fire map gun. For each body the map gun reports, it adds a Burning buff lasting blastTime
 * seconds when K("blastPr").value.R() is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_C100022 : Skill_100020_Base {

    public new static string Name { get { return "地图炮（火）"; } }
    public override string valueTips { get { return base.valueTips + "\n附加" + K("blastAttack").value.P(100f).T() + "的" + Buff.E(BuffEffectType.Burning) + "，持续" + K("blastTime").value.T() + "秒"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        // Assigned after base.PropertyHandle, so it replaces the base's MapBoomIce.
        SE.mapGun.effectObject = Effect.MapBoomFire;

        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 1f;
        K("blastAttack").baseValue = 0.3f;
    }

    protected override void OnHitBodysHandle(List<Body> list) {
        foreach (var v in list) {
            if (K("blastPr").value.R()) {

                var f = new Buff(this, K("blastTime").value);
                f.id = uniqueID + "_" + id;
                // blastAttack goes through AttackRate before SetBurning, and 0.5f is passed as the
                // second argument.
                f.SetBurning(AttackRate(K("blastAttack").value), 0.5f);
                v.buffController.AddBuff(f);
            }
        }
    }
}
