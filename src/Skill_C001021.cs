/// <summary>
/// Second tier of Skill_C001014 using its tooltip and burn handler; only fire and critical damage
/// rise, level 1 giving 0.15 and 0.5.
/// </summary>
public class Skill_C001021 : Skill_C001014
{
    new public static string Name
    {
        get
        {
            return "火神之力II";
        }
    }
    

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
        SetRoleProperty("fireAttack", level * 0.05f + 0.1f);
        SetRoleProperty("criticalDamage", level * 0.5f, true);
        K("time").baseValue = 10f;
    }

    
}
