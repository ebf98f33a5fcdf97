/*
 * An auto-used skill with a cooldown base of 10. It heals the main body of the ally with the
 * lowest hp, using a healing effect initialised with ten times the level. The effect object is
 * Recovery3.
 */
using System.Collections.Generic;

public class Skill_P15000 : Skill
{
    public static string Name
    {
        get
        {
            return "治疗";
        }
    }
    public override string valueTips
    {
        get
        {
            return "治疗生命值最低的宠物，" + SE.healingAttack.tip + "，" + cooldownTip;
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 10;
        SE.healingAttack.Init(level * 10);
        SE.healingAttack.effectObject = Effect.Recovery3;
    }

    protected override void UseHandle()
    {
        // The single target is wrapped in a list because this Use call takes a List of Body.
        SE.healingAttack.Use(new List<Body> { MissionManager.GetMinimumHpAlly(false).mainBody });
    }
}
