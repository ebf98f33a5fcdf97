/*
 * Adds an attack-speed buff to role.mainBody after a crit hit where K("Pr").value.R() is true. The
 * buff lasts ContinueTime. Skill_C018102 builds on that buff state: BallShoot calls AttackHandle
 * only while a buff under uniqueID + "_" + id is present, and PrAttack is raised above 0 only in
 * that subclass.
 */
using UnityEngine;

public class Skill_C018101 : BallSkill
{
    public static new string Name => "乱舞";
    public override string valueTips => "暴击有" + K("Pr").value.P(100).T() + "的概率使自身攻击速度提升" + S(K("AttackSpeed").value.P(100)) + "，持续" + K("ContinueTime").value.T() + "秒";
    public override int maxLevel => 3;

    protected override void PropertyHandle()
    {
        // Level 1 gives 2.2 seconds and AttackSpeed 0.5; level 3 gives 2.6 seconds and 1.5.
        K("ContinueTime").baseValue = 2 + 0.2f * level;
        K("AttackSpeed").baseValue = 0.5f * level;
        K("Pr").baseValue = 0.1f;
        K("PrAttack").baseValue = 0;
    }

    protected override void BallHurtBodyHandle(HurtData hd)
    {
        if (hd.crit && K("Pr").value.R())
        {
            var buff = new Buff(this, K("ContinueTime").value);
            buff.effectObject = Effect.FireBuff1;
            buff.SetProperty("attackSpeed", K("AttackSpeed").value, false);
            role.mainBody.buffController.AddBuff(buff);
        }
    }

    protected override void BallShoot(BaseBall ball)
    {
        if (K("PrAttack").value.R() && role.mainBody.buffController.HasBuff(uniqueID + "_" + id))
        {
            role.attackController.AttackHandle();
        }
    }
}
public class Skill_C018102 : Skill_C018101
{
    public new static string Name => "乱舞II";

    public override string valueTips => base.valueTips + "\n乱舞期间有" + K("PrAttack").value.P(100).T() + "的概率额外攻击一次";

    public override int maxLevel => 3;

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // This runs after base.PropertyHandle, so it replaces the 0 the base sets; level 3 gives
        // 0.35.
        K("PrAttack").baseValue = level * 0.05f + 0.2f;
    }
}
