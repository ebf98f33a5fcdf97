/// <summary>
/// A ball skill that raises the role's critical chance by 0.1. When a ball hit is critical and a
/// roll against Pr (0.5) succeeds, it adds a timed attack speed buff to the role's main body.
/// </summary>
public class Skill_P19207 : BallSkill
{
    public static string Name
    {
        get
        {
            return "乱舞";
        }
    }
    public override string valueTips
    {
        get
        {
            return string.Format("暴击率增加{0}，产生暴击后有{1}的几率使自身攻击速度提升{2}，持续{3}秒", S(K("criticalChance").value.P()), S(K("Pr").value.P()), S(K("AttackSpeed").value.P()), K("ContinueTime").value);
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("criticalChance", 0.1f, true);
        // 2 seconds plus 0.5 per level, so level 2 lasts 3 seconds.
        K("ContinueTime").baseValue = 2f + level * 0.5f;
        K("AttackSpeed").baseValueLevelList.Adds(0.5f, 0.8f, 1.2f);
        K("Pr").baseValue = 0.5f;
    }
    protected override void BallHurtBodyHandle(HurtData hd)
    {
        // The roll happens only on critical hits, because of short-circuit evaluation.
        if (hd.crit && Extension.R(K("Pr").value))
        {
            // Unlike the P19206 proc, this buff gets no id.
            Buff buff = new Buff(this, K("ContinueTime").value);
            // The false flag passes the listed AttackSpeed value as a flat amount.
            buff.SetProperty("attackSpeed", K("AttackSpeed").value,false);
            role.mainBody.buffController.AddBuff(buff);
        }
    }
}
