/*
 * Writes level × −0.03 into the MP cost key of skill C518001, passing true as SetSkillProperty's
 * last argument.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 减少消耗
/// </summary>
public class Skill_C518003 : Skill
{
    public static string Name => Skill_C518001.Name.EC(HurtType.ICE) + "减少消耗";

    /// <summary>
    /// Negates the stored value, so level 3's −0.09 is shown from 0.09.
    /// </summary>
    public override string valueTips => N(Skill_C518001.Name.EC(HurtType.ICE)) + "消耗减少" + S((-K(K_ExpendMp).value).P(100));

    protected override void PropertyHandle()
    {
        updateSkillChange = true;
        SetSkillProperty("C518001", K_ExpendMp, level * -0.03f, true);
    }
}
