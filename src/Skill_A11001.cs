/*
 * Passes level × 0.05 to SetRoleProperty for criticalDamagePet, reaching 2.5 at the cap of 50;
 * valueTips is built from the current criticalDamagePet value.
 */
using UnityEngine;

public class Skill_A11001 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物暴击伤害";
        }
    }

    public override string valueTips
    {
        get
        {
            return "宠物暴击伤害增加" + S(K("criticalDamagePet").value.P(100f));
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
        SetRoleProperty("criticalDamagePet", level * 0.05f, true);
    }
}
