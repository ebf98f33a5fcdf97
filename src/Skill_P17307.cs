/// <summary>
/// A halo skill that sets defense to the level and haloType to 123 before base.PropertyHandle.
/// UpdateBuff adds a flat defense buff of that size to each BuffController passed in.
/// </summary>
public class Skill_P17307 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "树皮光环";
        }
    }
    public override string valueTips
    {
        get
        {
            return "所有友方获得" + K("defense").value.T() + "防御";
        }
    }
    protected override void PropertyHandle()
    {
        K("defense").baseValue = level;
        K(haloType).baseValue = 123;
        base.PropertyHandle();
    }

    protected override void UpdateBuff(BuffController buffController)
    {
        haloBuff = new Buff(this, delTime);
        haloBuff.id = uniqueID + "_" + id;
        // Flat amount: level 3 adds 3 defense.
        haloBuff.SetProperty("defense", K("defense").value, false);
        buffController.AddBuff(haloBuff);
    }
}
