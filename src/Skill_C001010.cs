/// <summary>
/// Second tier of Skill_C001004: runs the parent's setup, then sets maxHP again with a larger value
/// and adds a defense bonus.
/// </summary>
public class Skill_C001010 : Skill_C001004
{
    new public static string Name
    {
        get
        {
            return "鸡饲料II";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips +"\n防御力增加" + K("defense").value.T();
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Runs after base.PropertyHandle, so it is the later of the two maxHP calls; level 1 gives
        // 0.10.
        SetRoleProperty("maxHP", level * 0.05f + 0.05f, true);
        SetRoleProperty("defense", level + 2);
    }
}
