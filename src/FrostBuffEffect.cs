/*
 * Applies a rate modifier to moveSpeed, negative by default from Buff.SetFrost, and shows an ice
 * visual.
 */
using UnityEngine;
/// <summary>
/// 冰霜
/// </summary>
public class FrostBuffEffect : BuffEffect
{
    public FrostBuffEffect(float value)
    {
        speed = value;
    }

    private float speed;
    public override void Init()
    {
        SetProperty("moveSpeed", speed, true);
        CreateEffect(Effect.IceBuff1);
    }
}
