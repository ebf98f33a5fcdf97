/*
 * Writes level × 0.01 into the BallShootPR key of skill C517001, so level 3 adds 0.03; the tooltip
 * reads this skill's own value.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 攻击触发无敌
/// </summary>
public class Skill_C517002 : Skill
{
    public static string Name => Skill_C517001.Name + "攻击触发";

    public override string valueTips => "普通攻击有" + S(K("BallShootPR").value.P(100)) + "的概率触发" + N(Skill_C517001.Name);

    protected override void PropertyHandle()
    {
        updateSkillChange = true;
        SetSkillProperty("C517001", "BallShootPR", level * 0.01f);
    }
}
