/// <summary>
/// Second tier of Skill_C001015; keeps its palsy handler and tooltip and only raises the thunder
/// and attack speed slopes, giving 0.15 and 0.09 at level 1.
/// </summary>
public class Skill_C001023 : Skill_C001015
{
    new public static string Name
    {
        get
        {
            return "雷神之力II";
        }
    }
    
    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3001BallPreb";
        SetRoleProperty("thunderAttack", this.level * 0.05f + 0.1f);
        SetRoleProperty("attackSpeed", this.level * 0.09f, true);
        K("time").baseValue = 4f;
        K("pr").baseValue = 0.07f;
    }
}
