/*
 * Passes level × 0.5 to SetRoleProperty for defensePet, reaching 25 at the cap of 50; valueTips
 * appends the defensePet value without the P conversion.
 */
using UnityEngine;

public class Skill_A11003 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物御力";
        }
    }

    public override string valueTips
    {
        get
        {
            return "宠物防御力增加" + S(K("defensePet").value);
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
        SetRoleProperty("defensePet", level * 0.5f, false);
    }
}
