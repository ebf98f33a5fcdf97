/*
 * Thunder map gun. It swaps in MapBoomThunder, and for each body the map gun reports it adds a
 * Palsy buff of blastTime seconds when K("blastPr").value.R() is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_C100023 : Skill_100020_Base {

    public new static string Name { get { return "地图炮（雷）"; } }

    public override string valueTips { get { return base.valueTips + "\n附加" + Buff.E(BuffEffectType.Palsy) + "，持续" + K("blastTime").value.T() + "秒"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        SE.mapGun.effectObject = Effect.MapBoomThunder;

        K("blastTime").baseValue = 3f;
        // No blastAttack is set, because valueTips and the buff use only the duration.
        K("blastPr").baseValue = 1f;
    }

    protected override void OnHitBodysHandle(List<Body> list) {
        foreach (var v in list) {
            if (K("blastPr").value.R()) {
                var f = new Buff(this, K("blastTime").value);
                f.id = uniqueID + "_" + id;
                f.SetPalsy();
                v.buffController.AddBuff(f);
            }

        }
    }
}
