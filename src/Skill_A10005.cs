/*
 * Passes level × 0.005 to SetRoleProperty for physical, ice, fire and thunder resistance, giving
 * 0.25 each at the cap of 50. valueTips reports only physicalResistance, so it shows one of the
 * four equal values.
 */
using UnityEngine;

public class Skill_A10005 : Skill
{
    public static string Name
    {
        get
        {
            return "抗性";
        }
    }

    public override string valueTips
    {
        get
        {
            return "抗性增加" + S(K("physicalResistance").value.P(100f));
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
        SetRoleProperty("physicalResistance", level * 0.005f, false);
        SetRoleProperty("iceResistance", level * 0.005f, false);
        SetRoleProperty("fireResistance", level * 0.005f, false);
        SetRoleProperty("thunderResistance", level * 0.005f, false);
    }
}
