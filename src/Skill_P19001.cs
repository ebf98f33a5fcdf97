/// <summary>
/// Sets up an ice ball: ice is set to 1, the ball uses the Skill3003 prefab, and K_BallHitPR has a
/// base of 1. BallHit applies the ice blast to each struck body.
/// </summary>
public class Skill_P19001 : BallSkill
    {
        public static string Name
        {
            get
            {
                return "冰球";
            }
        }
        public override string valueTips
        {
            get
            {
                return "攻击时" + S((K(K_BallShootPR).value).P()) + "对触碰的敌人" + SE.iceBlast.tip;
            }
        }        

        protected override void PropertyHandle()
        {
            this.ice = 1;
            this.effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
            K(K_BallHitPR).baseValue = 1f;
            // The first argument is 0.25 per level, so level 2 gives 0.5. The other arguments are
            // fixed at 3 and -0.5.
            SE.iceBlast.Init(level * 0.25f, 3, -0.5f);
        }
        protected override void BallHit(Body body, Ball ball)
        {
            SE.iceBlast.Use(body);
        }
    }
