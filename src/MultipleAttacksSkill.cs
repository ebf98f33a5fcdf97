/*
 * On each shot, if R on K("multipleAttacksRate").value returns true, creates
 * K("multipleAttacksCount").value extra balls in the role's latest bullet style at its shoot point
 * and pushes each straight down.
 */
using UnityEngine;

/// <summary>
/// 子弹连发
/// </summary>
public class MultipleAttacksSkill : BallSkill
{
    protected override void ShootHandle(BaseBall ball)
    {
        if (K("multipleAttacksRate").value.R())
        {
            for (int i = 0; i < K("multipleAttacksCount").value; i++)
            {
                Ball b = ProjectileFactory.CreateBall(role.attackController.bulletStyleList[role.attackController.bulletStyleList.Count - 1], role, MissionManager.GetShootPoint(role));
                b.AddForce(Vector2.down * 40, ForceMode2D.Impulse);
            }
        }
    }
}
