/// <summary>
/// Sets up a ShootBallSkill. PropertyHandle sets ice to 1, turns on m_CanShoot and m_Start, and
/// sets base values for the shot interval, duration, attack rate, ball life and shot count.
/// valueTips reads these values back for its text.
/// </summary>
public class Skill_P11007 : ShootBallSkill
{
    public static string Name
    {
        get
        {
            return "周期性小球";
        }
    }

    public override string valueTips
    {
        get
        {
            return "每" + S(this.K("ShootInterval").value) + "秒扔出" + S(this.K("ShootCount").value) + "个生命值为" + S(this.K("BallLife").value) + "小球，造成" + S((this.K("AttackRate").value).P()) + this.hurtElement.E + "伤害";
        }
    }
    protected override void PropertyHandle()
    {
        this.ice = 1;
        this.m_CanShoot = true;
        this.m_Start = true;
        K("ShootInterval").baseValueLevelList.Adds(5f, 4.5f, 4f);
        // 2147483647 is int.MaxValue written as a float literal.
        K("ContinueTime").baseValue = 2147483647f;
        // Rises by 0.2 per level: level 1 gives 1.0 and level 3 gives 1.4.
        K("AttackRate").baseValue = 0.8f + level * 0.2f;
        K("BallLife").baseValue = 1f;
        // Level 2 gives 5 balls per shot.
        K("ShootCount").baseValue = 3 + level;
    }
}
