/*
 * Map gun whose OnHitBodysHandle uses SE.repelBlast on each body it receives when
 * K("blastPr").value.R() is true, with blastPr at 0.1. It assigns MapBoomThunder as the effect
 * object after the base setup.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_C100024 : Skill_100020_Base {

    public new static string Name { get { return "地图炮（土）"; } }
    public override string valueTips { get { return base.valueTips + "\n有" + K("blastPr").value.P(100f).T() + "的概率" + SE.repelBlast.tip; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        SE.mapGun.effectObject = Effect.MapBoomThunder;

        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.1f;
        K("blastAttack").baseValue = 0f;

        // Passes blastAttack 0 and blastTime 3, with 2f as the third argument.
        SE.repelBlast.Init(K("blastAttack").value, K("blastTime").value, 2f);
        SE.repelBlast.SetResistance(K("reduceResistance").value);
    }

    protected override void OnHitBodysHandle(List<Body> list) {
        foreach (var v in list) {
            if (K("blastPr").value.R()) {
                SE.repelBlast.Use(v);
            }

        }
    }
}
