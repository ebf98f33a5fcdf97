/*
 * Holds a single healing-bonus value and, on Use, applies it to the role through
 * skill.SetRoleProperty when it is nonzero; Init must run first.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// 治疗属性技能效果者
/// </summary>
public class TreatmentPropertySkillEffector : SkillEffector
{
    private float addCure = 0;

    /// <summary>
    /// With addCure at 0 the tip is empty.
    /// </summary>
    public override string tip => (addCure == 0 ? "" : "治疗效果提高" + addCure.P(100).T() + "\n").TrimEnd('\n', '\r');

    /**
     * 初始化
     */
    public void Init(float addCure = 0)
    {
        this.addCure = addCure;
    }

    /**
     * 使用
     */
    public void Use()
    {
        if (addCure != 0)
        {
            skill.SetRoleProperty("addCure", addCure);
        }
    }
}
