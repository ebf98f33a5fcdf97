/*
 * Adds the Dying limit, tints the main body's sprite red and disables its collider; Destroy
 * restores white and the collider, then lifts the limit. Needs sufferRole set.
 */
using UnityEngine.U2D;
using UnityEngine;
/// <summary>
/// 死亡
/// </summary>
public class DyingBuffEffect : BuffEffect
{
    public override void Init()
    {
        limit.AddLimit(RoleLimit.Dying);
        buff.sufferRole.mainBody.spriteRenderer.color = Color.red;
        buff.sufferRole.mainBody.colliderEnabled(false);
    }

    public override void Destroy()
    {
        base.Destroy();
        buff.sufferRole.mainBody.spriteRenderer.color = Color.white;
        buff.sufferRole.mainBody.colliderEnabled(true);
        limit.RemoveLimit(RoleLimit.Dying, false);
    }
}
