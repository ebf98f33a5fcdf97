/// <summary>
/// A ball skill whose hits apply the repel blast to the struck body. The chance under K_BallHitPR
/// is 0.25 plus 0.05 per level, so level 2 gives 0.35.
/// </summary>
public class Skill_P19000 : BallSkill
{
    public static string Name
    {
        get
        {
            return "重击";
        }
    }
    public override string valueTips
    {
        get
        {
            // Falls back to an empty string when the tip is null.
            return SE.repelBlast.tip ?? "";
        }
    }
    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = level * 0.05f + 0.25f;
        SE.repelBlast.Init(level * 0.4f, 4, 5f);
        // Resistance is set to -0.2 and stun to 1 after Init.
        SE.repelBlast.SetResistance(-0.2f);
        SE.repelBlast.SetStun(1);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        SE.repelBlast.Use(body); ;
    }
}
