/*
 * Adds to the defenseTime and defenseBuff keys of skill C515001 through SetSkillProperty, and
 * builds its tooltip from this skill's own K values.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 提高防御力
/// </summary>
public class Skill_C515003 : Skill
{
    public static string Name => Skill_C515001.Name.EC(HurtType.NATURAL) + "-防御";

    public override string valueTips => Skill_C515001.Name.EC(HurtType.NATURAL) + "同时提高防御力" + K("defenseBuff").value.T() + "，持续" + K("defenseTime").value.T() + "秒";

    protected override void PropertyHandle()
    {
        updateSkillChange = true;

        // Level 2 writes 5 into both keys.
        SetSkillProperty("C515001", "defenseTime", level + 3);
        SetSkillProperty("C515001", "defenseBuff", level + 3);
    }
}
