/// <summary>
/// Ball skill whose only effect is a per-second MP regeneration bonus equal to its level, shown in
/// the tooltip.
/// </summary>
public class Skill_C001005 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "饮水鸡";
        }
    }
    public override string valueTips
    {
        get
        {
            return "每秒增加魔法回复" + S(K("cureMP").value);
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("cureMP", level);
    }
}
