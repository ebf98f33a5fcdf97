/*
 * Applies a rate modifier to moveSpeed and shows the speed visual; the field's 10 is always
 * replaced by the constructor argument.
 */
using UnityEngine;

/// <summary>
/// 加速
/// </summary>
public class QuickenBuffEffect : BuffEffect
{
    public QuickenBuffEffect(float speed)
    {
        this.speed = speed;
    }

    private float speed = 10;
    public override void Init()
    {
        SetProperty("moveSpeed", speed, true);
        CreateEffect(Effect.Speed);
    }
}
