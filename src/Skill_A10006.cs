/*
 * Passes level × 0.005 to SetRoleProperty for attackSpeed, reaching 0.25 at the cap of 50;
 * valueTips is built from the current attackSpeed value.
 */
using UnityEngine;

public class Skill_A10006 : Skill
{
    public static string Name
    {
        get
        {
            return "攻击速度";
        }
    }

    public override string valueTips
    {
        get
        {
            return "攻击速度增加" + S(K("attackSpeed").value.P(100f));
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
        SetRoleProperty("attackSpeed", level * 0.005f, true);
    }
}
