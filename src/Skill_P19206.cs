/// <summary>
/// A ball skill that raises the role's critical chance by 0.05 and critical damage by 0.3 through
/// SetRoleProperty. In BallHurtBodyHandle, a critical hit that also wins a roll against Pr adds a
/// timed critical damage buff to the role's main body.
/// </summary>
public class Skill_P19206 : BallSkill
    {
        public static string Name
        {
            get
            {
                return "愤怒";
            }
        }
        public override string valueTips
        {
            get
            {
                return string.Format("增加暴击率{0}增加暴击伤害{1}，产生暴击后有{2}的几率使自身暴击伤害提升{3}，持续{4}秒",S(K("criticalChance").value.P()), S(K("criticalDamage").value.P()), S(K("Pr").value.P()), S(K("CriticalDamage").value.P()), K("ContinueTime").value);
            }
        }

        public override int grade => 3;

        protected override void PropertyHandle()
        {
            SetRoleProperty("criticalChance", 0.05f, true);
            SetRoleProperty("criticalDamage", 0.3f, true);
            // 2 seconds plus 0.5 per level, so level 2 lasts 3 seconds.
            K("ContinueTime").baseValue = 2f + level * 0.5f;
            // CriticalDamage, capitalised, is the proc bonus. It is a separate key from the
            // lower-case criticalDamage shown for the passive part of the text.
            K("CriticalDamage").baseValueLevelList.Adds(0.5f, 1f, 1.5f);
            K("Pr").baseValue = 0.1f;
        }
        protected override void BallHurtBodyHandle(HurtData hd)
        {
            // The && short-circuits, so the Pr roll is made only on critical hits.
            if (hd.crit && Extension.R(K("Pr").value))
            {
                Buff buff = new Buff(this, K("ContinueTime").value);
                // All proc buffs from this skill carry the same id.
                buff.id = uniqueID + "_" + id;
                buff.SetProperty("criticalDamage", K("CriticalDamage").value, true);
                role.mainBody.buffController.AddBuff(buff);
            }
        }
    }
