/// <summary>
/// Plain Skill, not a ball skill, adding a level-scaled max HP bonus and a per-second HP
/// regeneration; it has no hit handler.
/// </summary>
public class Skill_C001004 : Skill
{
    new public static string Name
    {
        get
        {
            return "鸡饲料";
        }
    }
    public override string valueTips
    {
        get
        {
            return "增加" + S(K("maxHP").value.P()) + "的血量上限\n每秒增加HP回复" + S(K("cureHP").value);
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHP", level * 0.05f, true);
        // Level 1 gives 1 + 3 = 4.
        SetRoleProperty("cureHP", level + 3);
    }
}
