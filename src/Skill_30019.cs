/*
 * Adds per-second HP recovery through a role property. When the role is injured, a Pr roll may
 * heal 10% of max HP and apply a BuffTime-long buff that reduces MP consumption.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_30019 : Skill
{
    public static new string Name { get { return "回光返照"; } }

    public override string valueTips
    {
        get { return "每秒增加HP回复" + S(K("cureHP").value) + "，被攻击减少血量时，有" + S(K("Pr").value.P()) + "概率回复生命上限的" + S("10%") + "降低" + S(K("ReducesMPConsume").value.P()) + "魔法消耗，持续" + S(K("BuffTime").value.P()) + "秒"; }
    }

    protected override void PropertyHandle()
    {
        // Grows triangularly: 16 at level 1, 32 at level 2 and 64 at level 3. (level - 1) * level
        // is always even, so the integer division is exact.
        SetRoleProperty("cureHP", (level - 1) * level / 2 * 16 + 16, false);
        K("Pr").baseValue = 0.15f;
        K("BuffTime").baseValue = 3.5f;
        // 30%, 60% and 90% reduction, one entry per level.
        K("ReducesMPConsume").baseValueLevelList.Adds(0.3f, 0.6f, 0.9f);
    }

    protected override void OnSelfInjured(HurtData data)
    {
        if (K("Pr").value.R())
        {
            // Adds 10% of hpMax to the current hp; SetHP receives the sum.
            role.mainBody.SetHP(role.mainBody.hp + BigIntegerUtils.Multiply(role.mainBody.hpMax, 0.1f));
            Buff buff = new Buff(this, K("BuffTime").value);
            buff.id = uniqueID + "_" + id;
            buff.SetProperty("reducesMPConsume", K("ReducesMPConsume").value, false);
            role.mainBody.buffController.AddBuff(buff);
        }
    }
}
