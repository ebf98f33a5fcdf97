/// <summary>
/// A halo skill that sets all_criticalChance and haloType 123 before base.PropertyHandle.
/// UpdateBuff adds a criticalChance buff of that size to each BuffController passed in.
/// </summary>
public class Skill_P17304 : HaloSkill
{
    public static string Name
    {
        get
        {
            return "连锁狂暴";
        }
    }
    public override string valueTips
    {
        get
        {
            return "所有友方暴击率增加" + S(K("all_criticalChance").value.P());
        }
    }
    protected override void PropertyHandle()
    {
        // 0.02 plus 0.01 per level, so level 3 gives 0.05.
        K("all_criticalChance").baseValue = level * 0.01f + 0.02f;
        K(haloType).baseValue = 123;
        base.PropertyHandle();
    }

    protected override void UpdateBuff(BuffController buffController)
    {
        haloBuff = new Buff(this, delTime);
        haloBuff.id = uniqueID + "_" + id;
        haloBuff.SetProperty("criticalChance", K("all_criticalChance").value, true);
        buffController.AddBuff(haloBuff);
    }
}
