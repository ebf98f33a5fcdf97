/*
 * Passes level × 0.05 to SetRoleProperty for criticalDamage, reaching 2.5 at the cap of 50;
 * valueTips is built from the current criticalDamage value.
 */
using UnityEngine;

public class Skill_A10001 : Skill
{
    public static string Name
    {
        get
        {
            return "暴击伤害";
        }
    }

    public override string valueTips
    {
        get
        {
            return "暴击伤害增加" + S(K("criticalDamage").value.P(100f));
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
        SetRoleProperty("criticalDamage", level * 0.05f, true);
    }
}
