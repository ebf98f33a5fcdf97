/*
 * Passes level × 0.05 to SetRoleProperty for multiplyAttack, reaching 10 at the cap of 200;
 * valueTips is built from the current multiplyAttack value.
 */
using UnityEngine;

public class Skill_A10000 : Skill
{
    public static string Name
    {
        get
        {
            return "基础攻击力";
        }
    }

    public override string valueTips
    {
        get
        {
            return "基础攻击力增加" + S(K("multiplyAttack").value.P(100f));
        }
    }

    public override int maxLevel
    {
        get
        {
            return 200;
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("multiplyAttack", level * 0.05f, true);
    }
}
