/*
 * Writes a freeze chance and a freeze duration into skill C518001, whose ExplosionHurt reads
 * frozePr and time when it adds the frozen buff.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 概率冰冻
/// </summary>
public class Skill_C518004 : Skill
{
    public static string Name => Skill_C518001.Name.EC(HurtType.ICE) + "冰冻";

    public override string valueTips => N(Skill_C518001.Name.EC(HurtType.ICE)) + "有" + K("frozePr").value.P(100).T() + "的概率附加" + K("time").value.T() + "秒" + Buff.E(BuffEffectType.Froze);

    protected override void PropertyHandle()
    {
        updateSkillChange = true;

        // Level 2 writes 0.2 and 3 seconds.
        SetSkillProperty("C518001", "frozePr", level * 0.05f + 0.1f);
        SetSkillProperty("C518001", "time", level + 1);
    }
}
