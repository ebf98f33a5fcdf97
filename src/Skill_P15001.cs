/// <summary>
/// An auto-used skill with a cooldown base of 10. It applies the healing effect, initialised with
/// twice the level, to every surviving ally returned by MissionManager.
/// </summary>
public class Skill_P15001 : Skill
{
    public static string Name
    {
        get
        {
            return "群体治疗";
        }
    }
    public override string valueTips
    {
        get
        {
            return "治疗所有友方，" + SE.healingAttack.tip + "，" + cooldownTip;
        }
    }
    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 10;
        // Level 3 passes 6, which is a fifth of the single-target heal's 30 at the same level.
        SE.healingAttack.Init(level * 2);
        SE.healingAttack.effectObject = Effect.Recovery;
    }

    protected override void UseHandle()
    {
        SE.healingAttack.Use(MissionManager.GetAllSurvivalAlly(false));
    }
}
