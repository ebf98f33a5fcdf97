/*
 * An auto-used skill with a cooldown base of 40. It applies the self-healing effect, initialised
 * with 1, to the main body of the lowest-hp ally. The effect object is Recovery.
 */
using System.Collections.Generic;

public class Skill_P15003 : Skill
{
    public static string Name
    {
        get
        {
            return "攻击触发治疗";
        }
    }
    public override string valueTips
    {
        get
        {
            return "为目标回复自身生命值的最大值";
        }
    }
    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 40;
        SE.healingSelf.Init(1);
        SE.healingSelf.effectObject = Effect.Recovery;
    }

    protected override void UseHandle()
    {
        SE.healingSelf.Use(new List<Body> { MissionManager.GetMinimumHpAlly(false).mainBody });
    }
}
