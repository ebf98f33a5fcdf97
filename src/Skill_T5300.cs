/*
 * Defines passive skills that shorten another skill's cooldown. Each passes a negative Cooldown
 * value to SetSkillProperty, addressed by the target skill's id.
 */
using System.Numerics;

/// <summary>
/// * 扫射迅捷
/// </summary>
public class Skill_T5300 : Skill
{

    public static string Name { get { return "扫射迅捷"; } }
    public override string simpleTips { get { return "减少扫射冷却时间"; } }

    protected override void PropertyHandle()
    {
        K("Cooldown").baseValue = -0.5f;
        // The value -0.5 is shown through P as the reduction. The tooltip names Skill_H2001 for
        // the id "2001" used here, so keep the two paired when changing either.
        SetSkillProperty("2001", "Cooldown", K("Cooldown").value, true);
    }
    public override string valueTips { get { return N(Skill_H2001.Name) + "冷却减少" + S(K("Cooldown").value.P()); } }
}

/// <summary>
/// * 闪电球冷却
/// </summary>
public class Skill_T5301 : Skill
{
    public static string Name { get { return "闪电球冷却"; } }

    protected override void PropertyHandle()
    {
        K("Cooldown").baseValue = -0.5f;
        SetSkillProperty("2002", "Cooldown", K("Cooldown").value, true);
    }
    public override string valueTips { get { return N(Skill_H2002.Name) + "冷却减少" + S(K("Cooldown").value.P()); } }
}
