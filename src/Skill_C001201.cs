/// <summary>
/// Ball skill that lowers enemy element resistances: PropertyHandle stores four negative resistance
/// values, and each body hit puts all of them into one buff on the struck body through SetProperty.
/// Nothing is set on the role itself. Skill_C001202 derives from it and keeps this hit handler.
/// </summary>
public class Skill_C001201 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "元素易伤";
        }
    }
    public override string valueTips
    {
        get
        {
            return "球撞击使敌人\n" + HurtElement.SE(HurtType.PHYSICAL) + "抗性降低" + K("physicalResistance").value.P().T() + "\n" + HurtElement.SE(HurtType.FIRE) + "抗性降低" + K("fireResistance").value.P().T() + "\n" + HurtElement.SE(HurtType.ICE) + "抗性降低" + K("iceResistance").value.P().T() + "\n" + HurtElement.SE(HurtType.THUNDER) + "抗性降低" + K("thunderResistance").value.P().T();
        }
    }

    protected override void PropertyHandle()
    {
        // Values are negative so they lower resistance: level 1 gives -0.05 - 0.1 = -0.15 for each
        // element.
        K("physicalResistance").baseValue = -level * 0.05f - 0.1f;
        K("fireResistance").baseValue = -level * 0.05f - 0.1f;
        K("iceResistance").baseValue = -level * 0.05f - 0.1f;
        K("thunderResistance").baseValue = -level * 0.05f - 0.1f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        Buff buff = new Buff(this, K("time").value);
        buff.id = uniqueID + "_" + id;
        buff.SetProperty("physicalResistance", K("physicalResistance").value, false);
        buff.SetProperty("fireResistance", K("fireResistance").value, false);
        buff.SetProperty("iceResistance", K("iceResistance").value, false);
        buff.SetProperty("thunderResistance", K("thunderResistance").value, false);
       
        
       
        // All four reductions travel on one buff with one id per skill instance.
        data.sufferBody.buffController.AddBuff(buff);

    }

}
