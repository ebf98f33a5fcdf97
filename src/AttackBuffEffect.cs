/*
 * Adds the given amount to the suffering role's attack as a rate modifier until the effect is
 * destroyed.
 */
using UnityEngine;

/// <summary>
/// 攻击
/// </summary>
public class AttackBuffEffect : BuffEffect
{
    public AttackBuffEffect(float attack)
    {
        this.attack = attack;
    }
    private float attack = 0.2f;
    public override void Init()
    {
        SetProperty("attack", attack, true);
    }
}
