public class Skill_P20000_2 : Skill
    {
        public static string Name
        {
            get
            {
                return "变身电立场范围增加";
            }
        }
        public override string simpleTips => "增加闪电球范围";
        protected override void PropertyHandle()
        {
            // Writes Radius of P20000, level * 0.1 per level.
            SetSkillProperty("P20000", "Radius", level * 0.1f, false);
        }
        public override string valueTips
        {
            get
            {
                // Reads the Radius key on this skill.
                return "变身电立场范围增加" + S(K("Radius").value.P());
            }
        }
    }
