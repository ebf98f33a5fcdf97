/*
 * Adds an armor change to Skill_C002003's boom: every body the boom reports gets a timed buff
 * whose defense value comes from the level.
 */
using UnityEngine;
using System.Collections.Generic;

public class Skill_C002004 : Skill_C002003 {

    public new static string Name { get { return "熔岩爆裂"; } }

    public override string valueTips { get { return base.valueTips + "\n使目标护甲" + K("defense").value.T() + "，持续" + K("timedefense").value.T() + "秒"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        // Level 3 gives -5 - 6 = -11.
        K("defense").baseValue = -5f - level * 2f;
        K("timedefense").baseValue = 5f;
    }

    protected override void BoomHit(List<Body> list) {
        base.BoomHit(list);

        foreach (var v in list) {
            var b = new Buff(this, K("timedefense").value);
            // The same id is built for every target of this skill, from uniqueID and id.
            b.id = uniqueID + "_" + this.id + "_defenseBuff";
            b.SetDefense(K("defense").value);
            v.buffController.AddBuff(b);
        }
    }
}
