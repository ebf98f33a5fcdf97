/*
 * Adds the given amount to the suffering role's attackSpeed as a rate modifier until the effect is
 * destroyed.
 */
using UnityEngine;

/// <summary>
/// 攻击速度
/// </summary>
public class AttackSpeedBuffEffect : BuffEffect
{
    public AttackSpeedBuffEffect(float value)
    {
        this.value = value;
    }
    private float value = 0.2f;
    public override void Init()
    {
        SetProperty("attackSpeed", value, true);
    }
}
