/*
 * Heals the main body of the lowest-hp ally whenever a hurt event comes from this skill's own
 * role. The heal is driven from OnHurtBody, not from Use.
 */
using System.Collections.Generic;

public class Skill_P15002 : Skill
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
            return "每次攻击为生命值最低的友方单位" + SE.healingAttack.tip;
        }
    }
    protected override void PropertyHandle()
    {
        SE.healingAttack.Init(level * 2);
        SE.healingAttack.effectObject = Effect.Recovery;
    }
    protected override void OnHurtBody(HurtData data)
    {
        // The type check runs before the cast, so non-Role sources and hurts dealt by any other
        // role are ignored.
        if (data.source is Role && data.source as Role == role)
        {
            SE.healingAttack.Use(new List<Body> { MissionManager.GetMinimumHpAlly(false).mainBody });
        }
    }
}
