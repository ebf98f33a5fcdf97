/*
 * Stuns the role: Init adds the Move, Attack and Skill limits and shows a physical buff effect;
 * Destroy removes all three after base cleanup.
 */
using UnityEngine;

public class StunBuffEffect : BuffEffect
{
	public override void Init()
	{
		limit.AddLimit(RoleLimit.Move);

		limit.AddLimit(RoleLimit.Attack);

		limit.AddLimit(RoleLimit.Skill);

        CreateEffect(Effect.PhysicalBuff1);
    }

	public override void Destroy()
	{
		base.Destroy();
		limit.RemoveLimit(RoleLimit.Move, false);

		limit.RemoveLimit(RoleLimit.Attack, false);

		limit.RemoveLimit(RoleLimit.Skill, false);
	}
}
