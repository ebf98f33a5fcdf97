/*
 * A grade-3 ball skill that adds flat crit chance and crit damage to the role. Whenever a ball's
 * hit on a body is critical, it may also give the role's main body a timed buff that raises crit
 * damage further. PropertyHandle sets the tunables that the tooltip and BallHurtBodyHandle read
 * back through K.
 */
using DG.Tweening;
using UnityEngine;
public class Skill_30002 : BallSkill
{
    public static string Name { get { return "愤怒"; } }
    public override string valueTips
    {
        get
        {
            return string.Format("增加暴击率{0}增加暴击伤害{1}，产生暴击后有{2}的几率使自身暴击伤害提升{3},持续{4}秒", S(K("criticalChance").value.P()), S(K("criticalDamage").value.P()), S(K("Pr").value.P()), S(K("CriticalDamage").value.P()), K("ContinueTime").value);
        }
    }
    public override int grade { get { return 3; } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("criticalChance", 0.05f, true);
        SetRoleProperty("criticalDamage", 0.3f, true);
        // The duration grows by half a second per level; level 2 gives 2 + 2 * 0.5 = 3 seconds.
        K("ContinueTime").baseValue = 2 + level * 0.5f;
        K("CriticalDamage").baseValueLevelList.Adds(0.5f, 1f, 1.5f);
        K("Pr").baseValue = 0.1f;
    }
    protected override void BallHurtBodyHandle(HurtData hd)
    {
        // Because && short-circuits, the Pr roll (base 0.1) is made only for hits already marked
        // critical.
        if (hd.crit && K("Pr").value.R())
        {
            Buff buff = new Buff(this, K("ContinueTime").value);
            // The id joins uniqueID and id, so every trigger creates a buff with the same id; how
            // a repeated id is handled is up to the buff controller.
            buff.id = uniqueID + "_" + id;
            buff.SetProperty("criticalDamage", K("CriticalDamage").value, true);
            role.mainBody.buffController.AddBuff(buff);
        }
    }
}
