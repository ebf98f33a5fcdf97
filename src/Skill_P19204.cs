/// <summary>
/// A ball skill that uses the Skill3003 prefab. It lists three SufferAttackBuff values and sets a
/// hit chance base of 1.
/// </summary>
public class Skill_P19204 : BallSkill
    {
        public static string Name
        {
            get
            {
                return "怒意";
            }
        }
        public override string valueTips
        {
            get
            {
                return "怪物每次被攻击时，该怪物额外受到伤害增加" + S(K("SufferAttackBuff").value.P()) + "，直至怪物死亡。";
            }
        }
        protected override void PropertyHandle()
        {
            this.effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
            K("SufferAttackBuff").baseValueLevelList.Adds(0.02f, 0.03f, 0.04f);
            K(K_BallHitPR).baseValue = 1;
        }
        /// <summary>
        /// The body is empty and does not call the base, so the base OnHurtBody logic does not run
        /// for this skill.
        /// </summary>
        protected override void OnHurtBody(HurtData data)
        {

        }
    }
