/*
 * Passes level × 0.05 to SetRoleProperty for maxHP, reaching 5 at the cap of 100; valueTips is
 * built from the current maxHP value.
 */
using UnityEngine;

public class Skill_A10007 : Skill
{
    public static string Name
    {
        get
        {
            return "血量提升";
        }
    }

    public override string valueTips
    {
        get
        {
            return "血量提升" + S(K("maxHP").value.P(100f));
        }
    }

    public override int maxLevel
    {
        get
        {
            return 100;
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("maxHP", level * 0.05f, true);
    }
}
