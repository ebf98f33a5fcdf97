/*
 * Passes level × 0.05 to SetRoleProperty for multiplyAttackPet, reaching 10 at the cap of 200;
 * valueTips is built from the current multiplyAttackPet value.
 */
using UnityEngine;

public class Skill_A11000 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物基础攻击力";
        }
    }

    public override string valueTips
    {
        get
        {
            return "宠物基础攻击力增加" + S(K("multiplyAttackPet").value.P(100f));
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
        SetRoleProperty("multiplyAttackPet", level * 0.05f, true);
    }
}
