/// <summary>
/// Second tier of Skill_C001201 whose tooltip also lists a defense reduction; its PropertyHandle
/// does not call the base and passes steeper resistance values and a defense value through
/// SetRoleProperty rather than setting baseValue.
/// </summary>
public class Skill_C001202 : Skill_C001201
{
    new public static string Name
    {
        get
        {
            return "元素易伤II";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n防御降低" + K("defense").value.T();
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalResistance", -level * 0.07f - 0.15f,false);
        SetRoleProperty("fireResistance", -level * 0.07f - 0.15f,false);
        SetRoleProperty("iceResistance", -level * 0.07f - 0.15f,false);
        SetRoleProperty("thunderResistance", -level * 0.07f - 0.15f,false);
        // Level 1 gives -2 - 5 = -7.
        SetRoleProperty("defense", -level * 2 - 5);
    }


}
