/// <summary>
/// A ball skill whose hits apply the repel blast to the struck body. The chance is 0.05 per level,
/// so level 0 never triggers and level 3 gives 0.15.
/// </summary>
public class Skill_P19208 : BallSkill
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
            return "攻击有" + S(K(K_BallHitPR).value.P()) + "使敌人" + Buff.E(BuffEffectType.Stun) + "，停止行动" + S(K("Time").value) + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = level * 0.05f;
        // Level 2 passes 0.4, 3 and 2.
        SE.repelBlast.Init(0.2f * level, 3, 2f);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        SE.repelBlast.Use(body); ;
    }
}
