/*
 * Third tier of Skill_C001013; it sets every value itself without calling the base, and only ice
 * damage differs: level 1 gives 0.1 + 0.1 = 0.2.
 */
using UnityEngine;

public class Skill_C001020 : Skill_C001013
{
    new public static string Name
    {
        get
        {
            return "冰神之力III";
        }
    }
    
    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        SetRoleProperty("iceAttack", this.level * 0.1f + 0.1f);
        SetRoleProperty("ballLife", this.level);
        K("pr").baseValue = 0.03f + level * 0.02f;
        K("time").baseValue = 5f;
        K("time1").baseValue = 2f;
    }
}
