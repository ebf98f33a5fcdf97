/// <summary>
/// Each hit raises the stats of the ball that hit, and the II and III variants stack on top of
/// that. Their BallHit calls the base first, so one hit adds attack, then critical chance, then
/// critical damage. Their PropertyHandle calls the base before setting its own key.
/// </summary>
public class Skill_C019001 : BallSkill
{
    public static new string Name => "强攻球";

    public override string valueTips => "球每触碰怪物一次，增加此球" + S(K("SuperposeAttack").value.P(100)) + "伤害";


    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = 1;
        K(K_BallShootPR).baseValue = 1;

        K("SuperposeAttack").baseValue = level * 0.1f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        // The increase is worked out from the current ball.attack, which already includes earlier
        // hits' increases, so the gain compounds hit by hit.
        ball.attack += ball.attack.Multiply(K("SuperposeAttack").value);
    }
}

public class Skill_C019002 : Skill_C019001
{
    public new static string Name => "强攻球II";

    public override string valueTips => base.valueTips + "\n增加此球" + S(K("SuperposeCriticalChance").value.P(100)) + "暴击率";


    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        K("SuperposeCriticalChance").baseValue = level * 0.01f + 0.04f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        base.BallHit(body, ball);
        ball.criticalChance += K("SuperposeCriticalChance").value;
    }
}

public class Skill_C019003 : Skill_C019002
{
    public new static string Name => "强攻球III";

    public override string valueTips => base.valueTips + "\n增加此球" + S(K("SuperposeCriticalDamage").value.P(100)) + "暴击伤害";

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // Level 2 gives 0.4, next to 0.2 attack and 0.06 critical chance from the base classes.
        K("SuperposeCriticalDamage").baseValue = level * 0.2f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        base.BallHit(body, ball);
        ball.criticalDamage += K("SuperposeCriticalDamage").value;
    }
}
