/// <summary>
/// Second tier of Skill_C001017 reusing its two-check repel and stun handler; it sets all values
/// itself, and only physical damage rises, to 0.15 at level 1.
/// </summary>
public class Skill_C001025 : Skill_C001017
{
    new public static string Name
    {
        get
        {
            return "土神之力II";
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalAttack", this.level * 0.05f + 0.1f);
        SetRoleProperty("ballLife", this.level);
        K("pr").baseValue = 0.03f + level * 0.02f;
        K("time").baseValue = 5f;
        K("time1").baseValue = 2f;
        K("defense").baseValue = -this.level - 1;
    }


}
