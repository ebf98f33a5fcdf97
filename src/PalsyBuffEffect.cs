/*
 * Adds Move, Attack and Skill limits with a thunder visual; Destroy removes all three after base
 * cleanup.
 */
using UnityEngine.U2D;
using UnityEngine;
/// <summary>
/// 麻痹
/// </summary>
public class PalsyBuffEffect : BuffEffect
{
    public override void Init()
    {
        limit.AddLimit(RoleLimit.Move);
        limit.AddLimit(RoleLimit.Attack);
        limit.AddLimit(RoleLimit.Skill);

        CreateEffect(Effect.ThunderBuff1);
    }

    public override void Destroy()
    {
        base.Destroy();

        limit.RemoveLimit(RoleLimit.Move, false);
        limit.RemoveLimit(RoleLimit.Attack, false);
        limit.RemoveLimit(RoleLimit.Skill, false);
    }
}
