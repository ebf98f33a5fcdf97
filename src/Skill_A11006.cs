/*
 * Passes level × 0.05 to SetRoleProperty for maxHPPet, reaching 5 at the cap of 100; valueTips is
 * built from the current maxHPPet value.
 */
using UnityEngine;

public class Skill_A11006 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物血量提升";
        }
    }

    public override string valueTips
    {
        get
        {
            return "宠物血量提升" + S(K("maxHPPet").value.P(100f));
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
        SetRoleProperty("maxHPPet", level * 0.05f, true);
    }
}
