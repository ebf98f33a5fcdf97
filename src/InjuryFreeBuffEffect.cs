/*
 * Adds the given value to the suffering role's injuryFree as a flat, non-rate modifier until the
 * effect is destroyed.
 */
using UnityEngine;
/// <summary>
/// 免伤
/// </summary>
public class InjuryFreeBuffEffect : BuffEffect
{
    public InjuryFreeBuffEffect(float value)
    {
        this.value = value;
    }
    private float value = 0.2f;
    public override void Init()
    {
        SetProperty("injuryFree", value, false);
    }
}
