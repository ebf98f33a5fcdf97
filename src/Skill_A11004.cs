/*
 * Passes level × 0.005 to SetRoleProperty for the pet's physical, ice, fire and thunder
 * resistance, 0.25 each at the cap of 50. valueTips reports only physicalResistancePet, one of the
 * four equal values.
 */
using UnityEngine;

public class Skill_A11004 : Skill
{
    public static string Name
    {
        get
        {
            return "宠物抗性";
        }
    }

    public override string valueTips
    {
        get
        {
            return "宠物抗性增加" + S(K("physicalResistancePet").value.P(100f));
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
        SetRoleProperty("physicalResistancePet", level * 0.005f, false);
        SetRoleProperty("iceResistancePet", level * 0.005f, false);
        SetRoleProperty("fireResistancePet", level * 0.005f, false);
        SetRoleProperty("thunderResistancePet", level * 0.005f, false);
    }
}
