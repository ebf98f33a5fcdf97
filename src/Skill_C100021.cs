/*
 * Ice map gun. After the base setup it adds blast values, and the overriding OnHitBodysHandle puts
 * a Frost buff on each body the map gun reports when K("blastPr").value.R() is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_C100021 : Skill_100020_Base {

    public new static string Name { get { return "地图炮（冰）"; } }
    public override string valueTips { get { return base.valueTips + "\n附加" + K("blastAttack").value.P(100f).T() + "的" + Buff.E(BuffEffectType.Froze) + "，持续" + K("blastTime").value.T() + "秒"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        SE.mapGun.effectObject = Effect.MapBoomIce;

        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 1f;
        // Passed to SetFrost and shown as a percentage in valueTips.
        K("blastAttack").baseValue = 0.6f;
    }

    protected override void OnHitBodysHandle(List<Body> list) {
        foreach (var v in list) {
            if (K("blastPr").value.R()) {

                var f = new Buff(this, K("blastTime").value);
                // The same id is built for every target, from uniqueID and id.
                f.id = uniqueID + "_" + id;
                f.SetFrost(K("blastAttack").value);
                v.buffController.AddBuff(f);
            }
        }
    }
}
