/// <summary>
/// A MeleeSkill that sets thunder to 1 and gives K_AttackHitPR a base of 0.1. AttackHit passes the
/// struck body to the lightning chain effect that PropertyHandle initialises.
/// </summary>
public class Skill_P11008 : MeleeSkill
    {
        public static string Name
        {
            get
            {
                return "闪电链";
            }
        }
        public override string valueTips
        {
            get
            {
                return "每次攻击有" + K(K_AttackHitPR).value.P().T() + "的概率释放闪电链，" + SE.lightningChain.tip;
            }
        }
        protected override void PropertyHandle()
        {
            this.thunder = 1;
            K(K_AttackHitPR).baseValue = 0.1f;
            // The first argument is level + 3, so level 2 passes 5.
            SE.lightningChain.Init(level + 3, 0.2f, 0.6f);
        }
        protected override void AttackHit(HurtData data)
        {
            SE.lightningChain.Use(data.sufferBody);
        }
    }
