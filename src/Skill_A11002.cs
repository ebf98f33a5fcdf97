/*
 * Passes level × 0.005 to SetRoleProperty for criticalChancePet, reaching 0.25 at the cap of 50;
 * valueTips is built from the current criticalChancePet value.
 */
using UnityEngine;

public class Skill_A11002 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物暴击率";
        }
    }

    public override string valueTips
    {
        get
        {
            return "宠物暴击率增加" + S(K("criticalChancePet").value.P(100f));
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
        SetRoleProperty("criticalChancePet", level * 0.005f, true);
    }
}
