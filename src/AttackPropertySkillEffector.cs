/*
 * Holds attack-side stat bonuses for a skill and, on Use, pushes each nonzero one onto the role
 * through skill.SetRoleProperty. Init sets the five general stats and Element sets the four
 * element bonuses. Both must run before Use, because Use skips fields left at 0. The tip property
 * builds one line for each nonzero field, so an effector with nothing set shows an empty string.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// 攻击属性技能效果者
/// </summary>
public class AttackPropertySkillEffector : SkillEffector
{
    private float attack = 0;
    private float criticalChance = 0;
    private float criticalDamage = 0;
    private float speed = 0;
    private float ballLife = 0;

    private float physical = 0;
    private float fire = 0;
    private float ice = 0;
    private float thunder = 0;

    /// <summary>
    /// Every value except ballLife goes through P(100) before T(); TrimEnd removes the final
    /// newline, so attack 0.3 and speed 0.1 give two lines with no trailing break.
    /// </summary>
    public override string tip => ((attack == 0 ? "" : "攻击力提高" + attack.P(100).T() + "\n") +
        (criticalChance == 0 ? "" : "暴击率提高" + criticalChance.P(100).T() + "\n") +
        (criticalDamage == 0 ? "" : "暴击伤害提高" + criticalDamage.P(100).T() + "\n") +
        (speed == 0 ? "" : "攻击速度提高" + speed.P(100).T() + "\n") +
        (ballLife == 0 ? "" : "小球弹射提高" + ballLife.T() + "\n") +

        (physical == 0 ? "" : "物理伤害提高" + physical.P(100).T() + "\n") +
        (fire == 0 ? "" : "火焰伤害提高" + fire.P(100).T() + "\n") +
        (ice == 0 ? "" : "冰霜伤害提高" + ice.P(100).T() + "\n") +
        (thunder == 0 ? "" : "闪电伤害提高" + thunder.P(100).T() + "\n")).TrimEnd('\n', '\r');

    /**
     * 初始化
     */
    public void Init(float attack = 0, float criticalChance = 0, float criticalDamage = 0, float speed = 0, int ballLife = 0)
    {
        // Every parameter defaults to 0, so a call such as Init(attack: 0.2f) also clears any
        // earlier criticalChance, criticalDamage, speed or ballLife.
        this.attack = attack;
        this.criticalChance = criticalChance;
        this.criticalDamage = criticalDamage;
        this.speed = speed;
        // ballLife arrives as an int and is stored in a float field.
        this.ballLife = ballLife;
    }

    public void Element(float physical = 0, float fire = 0, float ice = 0, float thunder = 0)
    {
        this.physical = physical;
        this.fire = fire;
        this.ice = ice;
        this.thunder = thunder;
    }

    /**
     * 使用
     */
    public void Use()
    {
        if (attack != 0)
        {
            skill.SetRoleProperty("attack", attack);
        }
        if (criticalChance != 0)
        {
            skill.SetRoleProperty("criticalChance", criticalChance);
        }
        if (criticalDamage != 0)
        {
            skill.SetRoleProperty("criticalDamage", criticalDamage);
        }
        if (speed != 0)
        {
            skill.SetRoleProperty("attackSpeed", speed);
        }
        if (ballLife != 0)
        {
            skill.SetRoleProperty("ballLife", ballLife);
        }
        // The four element bonuses pass false as the last argument, while the general stats use
        // the two-argument form.
        if (physical != 0)
        {
            skill.SetRoleProperty("physicalAttack", physical, false);
        }
        if (fire != 0)
        {
            skill.SetRoleProperty("fireAttack", fire, false);
        }
        if (ice != 0)
        {
            skill.SetRoleProperty("iceAttack", ice, false);
        }
        if (thunder != 0)
        {
            skill.SetRoleProperty("thunderAttack", thunder, false);
        }
    }
}
