/// <summary>
/// Sets up a large ice ball. The shoot, hit and dead chance bases are all 1. BallHit applies the
/// ice blast to the struck body, and BallDead sets off the boom effect with IceBoom3 at the ball's
/// local position.
/// </summary>
public class Skill_P19203 : BallSkill
{
    public static string Name
    {
        get
        {
            return "大冰球";
        }
    }
    public override string valueTips
    {
        get
        {
            return "攻击时" + S((K(K_BallShootPR).value).P()) + "扔出一个大冰球，对触碰的敌人" + SE.iceBlast.tip + "，球结束时" + SE.boom.tip;
        }
    }
    protected override void PropertyHandle()
    {
        this.ice = 1;
        this.effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        K(K_BallShootPR).baseValue = 1;
        K(K_BallHitPR).baseValue = 1f;
        K(K_BallDeadPR).baseValue = 1f;
        // The third argument grows more negative with level: level 2 gives -1.
        SE.iceBlast.Init(level * 1f, 3, -level * 0.5f);
        SE.boom.Init(4, 0.15f, 0, 0);
        SE.boom.effectObject = Effect.IceBoom3;
    }
    protected override void BallHit(Body body, Ball ball)
    {
        SE.iceBlast.Use(body);
    }
    protected override void BallDead(Ball ball)
    {
        // This passes localPosition, not the world position.
        SE.boom.Use(ball.transform.localPosition);
    }
}
