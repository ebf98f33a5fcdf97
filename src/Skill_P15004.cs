/// <summary>
/// An auto-used skill with a cooldown base of 8. It applies the recovery effect to the main body of
/// the lowest-hp ally.
/// </summary>
public class Skill_P15004 : Skill
{
    public static string Name
    {
        get
        {
            return "恢复术";
        }
    }

    public override string valueTips
    {
        get
        {
            return "为随机友方释放恢复，" + SE.recovery.tip + "，" + cooldownTip;
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 8;
        // The first argument grows by 0.2 per level, so level 2 gives 0.4. The other two arguments
        // are fixed at 8 and 0.5.
        SE.recovery.Init(level * 0.2f, 8, 0.5f);
        SE.recovery.effectObject = Effect.Recovery;
    }

    protected override void UseHandle()
    {
        SE.recovery.Use(MissionManager.GetMinimumHpAlly(false).mainBody);
    }
}
