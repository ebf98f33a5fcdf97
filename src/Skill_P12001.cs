/// <summary>
/// Each time the owner is injured while its main body's hp ratio is below the life threshold, it
/// calls Use. UseHandle then starts the injury-free effect. The cooldown base is 30.
/// </summary>
public class Skill_P12001 : Skill
{
    public static string Name
    {
        get
        {
            return "厚皮";
        }
    }
    public override string valueTips
    {
        get
        {
            return "当生命值低于" + S(K("life").value.P()) + "时，" + SE.injuryFree.tip + "，" + cooldownTip;
        }
    }

    public override int grade => 2;

    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 30;
        K("life").baseValue = 0.5f;
        // The second argument is level + 3, so level 1 passes 4.
        SE.injuryFree.Init(0.8f, level + 3);
    }

    protected override void OnSelfInjured(HurtData data)
    {
        // The comparison is strict, so a ratio of exactly 0.5 does not trigger.
        if (role.mainBody.hpRatio < K("life").value)
        {
            Use();
        }
    }

    protected override void UseHandle()
    {
        SE.injuryFree.Use();
    }
}
