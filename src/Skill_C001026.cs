/// <summary>
/// Third tier of Skill_C001017; same handler and tooltip with all values set again, physical damage
/// 0.2 at level 1 and the rest matching the first tier.
/// </summary>
public class Skill_C001026 : Skill_C001017
{
    new public static string Name
    {
        get
        {
            return "土神之力III";
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalAttack", this.level * 0.1f + 0.1f);
        SetRoleProperty("ballLife", this.level);
        K("pr").baseValue = 0.03f + level * 0.02f;
        K("time").baseValue = 5f;
        K("time1").baseValue = 2f;
        K("defense").baseValue = -this.level - 1;
    }


}
