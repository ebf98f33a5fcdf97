/*
 * Passes level × 1 to SetRoleProperty for cureHP, reaching 20 at the cap of 20; valueTips appends
 * the cureHP value without the P conversion.
 */
using UnityEngine;

public class Skill_A10009 : Skill
{
    public static string Name
    {
        get
        {
            return "回血提升";
        }
    }

    public override string valueTips
    {
        get
        {
            return "回血提升" + S(K("cureHP").value);
        }
    }

    public override int maxLevel
    {
        get
        {
            return 20;
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("cureHP", level * 1f, false);
    }
}
