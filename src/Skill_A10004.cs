/*
 * Passes level × 0.3 to SetRoleProperty for defense, reaching 15 at the cap of 50; valueTips
 * appends the defense value without the P conversion.
 */
using UnityEngine;

public class Skill_A10004 : Skill
{
    public static string Name
    {
        get
        {
            return "防御力";
        }
    }

    public override string valueTips
    {
        get
        {
            return "防御力增加" + S(K("defense").value);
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
        SetRoleProperty("defense", level * 0.3f, false);
    }
}
