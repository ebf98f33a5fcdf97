/*
 * Holds defensive stat bonuses for a skill and, on Use, pushes each nonzero one onto the role
 * through skill.SetRoleProperty. Init covers max HP, regeneration, block and dodge; Element covers
 * flat defense and the four resistances; Cure covers healing given and received. Each setter
 * overwrites only its own group, and all three must run before Use because Use skips zero fields.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// 防御属性技能效果者
/// </summary>
public class DefensePropertySkillEffector : SkillEffector
{
    private float maxHP = 0;
    private float cureHP = 0;
    private float blockRate = 0;
    private float blockValue = 0;
    private float dodge = 0;
    private float defense = 0;

    private float physical = 0;
    private float fire = 0;
    private float ice = 0;
    private float thunder = 0;

    private float addCure = 0;
    private float beCure = 0;

    /// <summary>
    /// cureHP and defense go to T() without P(100) and the rest go through P(100); only nonzero
    /// fields produce a line, and the final newline is trimmed.
    /// </summary>
    public override string tip => ((maxHP == 0 ? "" : "最大生命值提高" + maxHP.P(100).T() + "\n") +
        (cureHP == 0 ? "" : "每秒回复生命值提高" + cureHP.T() + "\n") +
        (blockRate == 0 ? "" : "格挡率提高" + blockRate.P(100).T() + "\n") +
        (blockValue == 0 ? "" : "格挡值提高" + blockValue.P(100).T() + "\n") +
        (dodge == 0 ? "" : "闪避提高" + dodge.P(100).T() + "\n") +
        (defense == 0 ? "" : "防御提高" + defense.T() + "\n") +

        (physical == 0 ? "" : "物理抗性提高" + physical.P(100).T() + "\n") +
        (fire == 0 ? "" : "火焰抗性提高" + fire.P(100).T() + "\n") +
        (ice == 0 ? "" : "冰霜抗性提高" + ice.P(100).T() + "\n") +
        (thunder == 0 ? "" : "闪电抗性提高" + thunder.P(100).T() + "\n") +

        (addCure == 0 ? "" : "治疗效果提高" + addCure.P(100).T() + "\n") +
        (beCure == 0 ? "" : "受到治疗效果提高" + beCure.P(100).T() + "\n")).TrimEnd('\n', '\r');

    /**
     * 初始化
     */
    public void Init(float maxHP = 0, float cureHP = 0, float blockRate = 0, float blockValue = 0, float dodge = 0)
    {
        // Defaults of 0 mean a partial call clears the other fields of this group; for example,
        // Init(maxHP: 0.1f) resets dodge to 0.
        this.maxHP = maxHP;
        this.cureHP = cureHP;
        this.blockRate = blockRate;
        this.blockValue = blockValue;
        this.dodge = dodge;
    }

    public void Element(float defense = 0, float physical = 0, float fire = 0, float ice = 0, float thunder = 0)
    {
        // Element's first parameter is defense, so a positional call that means a resistance must
        // pass a value for defense first.
        this.defense = defense;
        this.physical = physical;
        this.fire = fire;
        this.ice = ice;
        this.thunder = thunder;
    }

    public void Cure(float addCure = 0, float beCure = 0)
    {
        this.addCure = addCure;
        this.beCure = beCure;
    }

    /**
     * 使用
     */
    public void Use()
    {
        if (maxHP != 0)
        {
            skill.SetRoleProperty("maxHP", maxHP);
        }
        if (cureHP != 0)
        {
            // cureHP, blockRate, defense, addCure and beCure pass false as the last argument;
            // maxHP, blockValue, dodge and the resistances use the two-argument form.
            skill.SetRoleProperty("cureHP", cureHP, false);
        }
        if (blockRate != 0)
        {
            skill.SetRoleProperty("blockRate", blockRate, false);
        }
        if (blockValue != 0)
        {
            skill.SetRoleProperty("blockValue", blockValue);
        }
        if (dodge != 0)
        {
            skill.SetRoleProperty("dodge", dodge);
        }
        if (defense != 0)
        {
            skill.SetRoleProperty("defense", defense, false);
        }
        if (physical != 0)
        {
            skill.SetRoleProperty("physicalResistance", physical);
        }
        if (fire != 0)
        {
            skill.SetRoleProperty("fireResistance", fire);
        }
        if (ice != 0)
        {
            skill.SetRoleProperty("iceResistance", ice);
        }
        if (thunder != 0)
        {
            skill.SetRoleProperty("thunderResistance", thunder);
        }
        // TreatmentPropertySkillEffector also writes the role's addCure key, but it uses the
        // two-argument form where this call passes false.
        if (addCure != 0)
        {
            skill.SetRoleProperty("addCure", addCure, false);
        }
        if (beCure != 0)
        {
            skill.SetRoleProperty("beCure", beCure, false);
        }
    }
}
