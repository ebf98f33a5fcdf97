/*
 * Passes level × 0.1 to SetRoleProperty for gainGold, reaching 5 at the cap of 50; valueTips is
 * built from the current gainGold value.
 */
using UnityEngine;

public class Skill_A10003 : Skill
{
    public static string Name
    {
        get
        {
            return "金币获取";
        }
    }

    public override string valueTips
    {
        get
        {
            return "金币获取增加" + S(K("gainGold").value.P(100f));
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
        SetRoleProperty("gainGold", level * 0.1f, false);
    }
}
