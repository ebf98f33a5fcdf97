/// <summary>
/// Fourth max HP tier: runs the whole Skill_C001016 chain, then sets maxHP once more (level 1: 0.3)
/// and raises recovery to 0.08.
/// </summary>
public class Skill_C001018 : Skill_C001016
{
    new public static string Name
    {
        get
        {
            return "鸡饲料Ⅳ";
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        SetRoleProperty("maxHP", level * 0.1f + 0.2f, true);
        K("recovery").baseValue = 0.08f;
    }


}
