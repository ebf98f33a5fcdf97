/*
 * Passes level × 0.5 to SetRoleProperty for cureMP, reaching 5 at the cap of 10; valueTips appends
 * the cureMP value without the P conversion.
 */
using UnityEngine;

public class Skill_A10010 : Skill
{
    public static string Name
    {
        get
        {
            return "回蓝提升";
        }
    }

    public override string valueTips
    {
        get
        {
            return "回蓝提升" + S(K("cureMP").value);
        }
    }

    public override int maxLevel
    {
        get
        {
            return 10;
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("cureMP", level * 0.5f, false);
    }
}
