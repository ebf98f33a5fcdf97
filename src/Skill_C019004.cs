/// <summary>
/// A ball hit puts a timed buff that sets sufferAttack on the struck body, and each tier adds more
/// suffer properties. The II and III variants rebuild the whole buff in their own BallHit instead
/// of calling the base, so each hit adds one buff carrying every property of that tier.
/// PropertyHandle, by contrast, chains through the base, so ContinueTime and SufferAttack are
/// shared by all three tiers.
/// </summary>
public class Skill_C019004 : BallSkill
{
    public static new string Name => "易伤球";

    public override string valueTips => "球碰撞对目标施加" + S(K("SufferAttack").value.P(100)) + "易伤，持续" + S(K("ContinueTime").value) + "秒";

    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = 1;
        K(K_BallShootPR).baseValue = 1;

        K("ContinueTime").baseValue = 4 + level * 0.1f;
        // Level 1 gives a 4.1 second buff with SufferAttack 0.2; level 3 gives 4.3 seconds and
        // 0.3.
        K("SufferAttack").baseValue = level * 0.05f + 0.15f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        var buff = new Buff(this, K("ContinueTime").value);
        buff.SetProperty("sufferAttack", K("SufferAttack").value, true);
        body.buffController.AddBuff(buff);
    }
}

public class Skill_C019005 : Skill_C019004
{
    public new static string Name => "易伤球II";

    public override string valueTips => base.valueTips + "\n使目标被暴击概率增加" + S(K("SufferCriticalChance").value.P(100));

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        K("SufferCriticalChance").baseValue = level * 0.02f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        // base.BallHit is not called; its sufferAttack setting is repeated here so that one buff
        // holds both properties.
        var buff = new Buff(this, K("ContinueTime").value);
        buff.SetProperty("sufferAttack", K("SufferAttack").value, true);
        buff.SetProperty("sufferCriticalChance", K("SufferCriticalChance").value, true);
        body.buffController.AddBuff(buff);
    }
}

public class Skill_C019006 : Skill_C019005
{
    public new static string Name => "易伤球III";

    public override string valueTips => base.valueTips + "\n使目标被暴击伤害增加" + S(K("SufferCriticalDamage").value.P(100));

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // Level 2 gives 1.2, next to SufferCriticalChance 0.04.
        K("SufferCriticalDamage").baseValue = level * 0.6f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        var buff = new Buff(this, K("ContinueTime").value);
        buff.SetProperty("sufferAttack", K("SufferAttack").value, true);
        buff.SetProperty("sufferCriticalChance", K("SufferCriticalChance").value, true);
        buff.SetProperty("sufferCriticalDamage", K("SufferCriticalDamage").value, true);
        body.buffController.AddBuff(buff);
    }
}
