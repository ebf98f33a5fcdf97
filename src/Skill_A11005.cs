/*
 * Passes level × 0.005 to SetRoleProperty for attackSpeedPet, reaching 0.25 at the cap of 50;
 * valueTips is built from the current attackSpeedPet value.
 */
using UnityEngine;

public class Skill_A11005 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物攻击速度";
        }
    }

    public override string valueTips
    {
        get
        {
            return "宠物攻击速度增加" + S(K("attackSpeedPet").value.P(100f));
        }
    }

    public override int maxLevel
    {
        get
        {
            return 50;
        }
    }


    protected override void PropertyHandle()
    {
        SetRoleProperty("attackSpeedPet", level * 0.005f, true);
    }
}
