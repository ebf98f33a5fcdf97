/// <summary>
/// Third tier of Skill_C001014; same burn and tooltip, with fire damage 0.2 and critical damage 0.6
/// at level 1.
/// </summary>
public class Skill_C001022 : Skill_C001014
{
    new public static string Name
    {
        get
        {
            return "火神之力III";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
        SetRoleProperty("fireAttack", level * 0.1f + 0.1f);
        SetRoleProperty("criticalDamage", level * 0.6f, true);
        K("time").baseValue = 10f;
    }
}
