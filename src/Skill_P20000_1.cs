/// <summary>
/// Calls SetSkillProperty on the AttackAdd key of P20000 with 0.1 per level. Its text reads the
/// AttackAdd key on this skill itself.
/// </summary>
public class Skill_P20000_1 : Skill
    {
        public static string Name
        {
            get
            {
                return "变身电立场伤害增加";
            }
        }
        public override string simpleTips => "增加闪电球伤害";
        protected override void PropertyHandle()
        {
            SetSkillProperty("P20000", "AttackAdd", level * 0.1f, false);
        }
        public override string valueTips
        {
            get
            {
                return "变身电立场伤害增加" + S(K("AttackAdd").value.P());
            }
        }
    }
