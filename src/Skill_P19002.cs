/// <summary>
/// Sets up a fire ball: fire is set to 1, it uses the Skill3002 prefab, the shoot chance base is
/// 0.2 and the hit chance base is 1. BallHit applies the fire blast to each struck body.
/// </summary>
public class Skill_P19002 : BallSkill
{
    public static string Name
    {
        get
        {
            return "火球";
        }
    }
    public override string valueTips
    {
        get
        {
            return "攻击时" + S((K(K_BallShootPR).value).P()) + "扔出一个火球，对触碰的敌人" + SE.fireBlast.tip;
        }
    }

    protected override void PropertyHandle()
    {
        this.fire = 1;
        this.effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
        K(K_BallShootPR).baseValue = 0.2f;
        K(K_BallHitPR).baseValue = 1;
        // Level 2 passes 1.5 and 0.12 for the scaled arguments; 3 and 0.5 are fixed.
        SE.fireBlast.Init(level * 0.25f + 1, 3, level * 0.01f + 0.1f, 0.5f);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        SE.fireBlast.Use(body);
    }
}
