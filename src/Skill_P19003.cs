/// <summary>
/// Sets up a thunder ball: thunder is set to 1, it uses the Skill3001 prefab, and the hit chance
/// base is 1. BallHit applies the thunder blast to each struck body.
/// </summary>
public class Skill_P19003 : BallSkill
{
    public static string Name
    {
        get
        {
            return "闪电球";
        }
    }
    public override string valueTips
    {
        get
        {
            return "攻击时" + S((K(K_BallShootPR).value).P()) + "对触碰的敌人" + SE.thunderBlast.tip;
        }
    }

    protected override void PropertyHandle()
    {
        this.thunder = 1;
        this.effectURL = "Stage/Missile/Ball/Skill3001BallPreb";
        K(K_BallHitPR).baseValue = 1f;
        // Level 2 passes 0.5 as the first argument.
        SE.thunderBlast.Init(level * 0.25f, 3);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        SE.thunderBlast.Use(body);
    }
}
