/*
 * Writes level × 0.2 into the Attack key of skill C517001, whose Trigger only applies attack to
 * the buff when that value is above zero.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 无敌时提高攻击
/// </summary>
public class Skill_C517003 : Skill
{
    public static string Name => Skill_C517001.Name + "提高攻击";

    public override string valueTips => N(Skill_C517001.Name) + "同时提高攻击力" + S(K("Attack").value.P(100));

    protected override void PropertyHandle()
    {
        updateSkillChange = true;
        SetSkillProperty("C517001", "Attack", level * 0.2f);
    }
}
