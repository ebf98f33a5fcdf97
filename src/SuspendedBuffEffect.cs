/*
 * Suspends the affected role: Init adds the Suspended limit, turns its main sprite red and
 * disables its collider. Destroy sets the sprite white, re-enables the collider and removes the
 * limit.
 */
using UnityEngine;

public class SuspendedBuffEffect : BuffEffect
{
    public override void Init()
    {
        limit.AddLimit(RoleLimit.Suspended);

        buff.sufferRole.mainBody.spriteRenderer.color = Color.red;
        buff.sufferRole.mainBody.colliderEnabled(false);
    }

	public override void Destroy()
	{
		base.Destroy();
        buff.sufferRole.mainBody.spriteRenderer.color = Color.white;
        buff.sufferRole.mainBody.colliderEnabled(true);
        limit.RemoveLimit(RoleLimit.Suspended, false);
    }
}
