/*
 * Adds the given value to the suffering role's defense as a flat, non-rate modifier until the
 * effect is destroyed.
 */
using UnityEngine;

/// <summary>
/// 防御
/// </summary>
public class DefenseBuffEffect : BuffEffect
{
    public DefenseBuffEffect(float value)
    {
        this.value = value;
    }
    private float value = 2;
    public override void Init()
    {
        SetProperty("defense", value, false);
    }
}
