/*
 * Passes level × 0.05 to SetRoleProperty for maxMP, reaching 2.5 at the cap of 50; valueTips is
 * built from the current maxMP value.
 */
using UnityEngine;

public class Skill_A10008 : Skill
{
    public static string Name
    {
        get
        {
            return "蓝量提升";
        }
    }

    public override string valueTips
    {
        get
        {
            return "蓝量提升" + S(K("maxMP").value.P(100f));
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
        SetRoleProperty("maxMP", level * 0.05f, true);
    }
}
