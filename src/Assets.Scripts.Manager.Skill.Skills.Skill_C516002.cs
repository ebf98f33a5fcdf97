/*
 * Writes critical chance and critical damage bonuses into skill C516001 through SetSkillProperty;
 * its tooltip reads this skill's own K values.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 火焰暴击
/// </summary>
public class Skill_C516002 : Skill
{
    public static string Name => Skill_C516001.Name.EC(HurtType.FIRE) + "暴击率和暴击伤害";

    public override string valueTips => Skill_C516001.Name.EC(HurtType.FIRE) + "同时提高暴击率" + K("criticalChance").value.P(100).T() + "，暴击伤害" + K("criticalDamage").value.P(100).T();

    protected override void PropertyHandle()
    {
        updateSkillChange = true;

        // Level 1 writes a chance of 0.2 and a damage bonus of 1.0.
        SetSkillProperty("C516001", "criticalChance", level * 0.05f + 0.15f);
        SetSkillProperty("C516001", "criticalDamage", level * 0.2f + 0.8f);
    }
}
