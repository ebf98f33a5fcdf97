/*
 * Blocks movement through the Move limit and shows an ice visual; Destroy runs base cleanup first,
 * then lifts the limit.
 */
using UnityEngine;
/// <summary>
/// 冰冻
/// </summary>
public class FrozenBuffEffect : BuffEffect
{

    public override void Init()
    {
        limit.AddLimit(RoleLimit.Move);


        CreateEffect(Effect.IceBuff2);
    }

    public override void Destroy()
    {
        base.Destroy();
        limit.RemoveLimit(RoleLimit.Move, false);
    }
}
