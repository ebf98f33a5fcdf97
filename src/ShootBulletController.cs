/*
 * Lets a role pick a target and fire bullets at it. Update keeps the current target while it is
 * alive and within 3 units, otherwise searches again at most once per m_FindTime; AttackHandle
 * builds a bullet of the configured type at this object's position and scales its stats from the
 * role.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShootBulletController : BaseShootController
{
    public BulletType bulletType;
    protected override void Start()
    {
        base.Start();
        enabledAttack = true;
    }
    protected override void Update()
    {
        base.Update();
        if (currentAttackRole)
        {
            if (currentAttackRole.isDying || currentAttackRole.isDead || Vector2.Distance(role.transform.position, currentAttackRole.transform.position) > 3f)
            {
                currentAttackRole = null;
                FindEnemy();
            }
        }
        else
        {
            FindEnemy();
        }
    }
    private void FindEnemy()
    {
        if (!findEnemy)
        {
            return;
        }
        m_CurFindTime += Time.deltaTime;
        if (m_CurFindTime >= m_FindTime)
        {
            m_CurFindTime = 0f;
            // The first attackable role in the list becomes the target and marks the role as
            // attacking. The Attacking limit is lifted only when the search finds no roles at all;
            // roles found but none attackable leave it as it was.
            List<Role> list = FindAllAttackRole("Pet", 6f);
            foreach (Role role in list)
            {
                if (role.canBeAttacked)
                {
                    currentAttackRole = role;
                    this.role.AddLimit(RoleLimit.Attacking);
                    autoAttack = true;
                    return;
                }
            }
            if (list.Count == 0)
            {
                this.role.RemoveLimit(RoleLimit.Attacking, false);
            }
        }
    }
    public override void AttackHandle()
    {
        if (bulletType == BulletType.TRACK)
        {
            bulletStyleList.Add(BallType.TRACK_BULLET);
        }
        if (bulletType == BulletType.RAY)
        {
            bulletStyleList.Add(BallType.RAY_BULLET);
        }
        if (bulletStyleList.Count == 0)
        {
            bulletStyleList.Add(BallType.RAY_BULLET);
        }
        // The position goes from world space into ballBox's local space so the bullet is created
        // where this object sits.
        Vector3 position = transform.parent.TransformPoint(transform.localPosition);
        Vector3 ballPoint = MonoSingleton<MissionManager>.Instance.currentScene.ballBox.transform.InverseTransformPoint(position);
        BaseBall bullet = ProjectileFactory.CreateBullet(bulletStyleList[bulletStyleList.Count - 1], role, ballPoint);
        if (bullet == null)
        {
            return;
        }
        if (bullet is TrackBullet)
        {
            (bullet as TrackBullet).trackRole = currentAttackRole;
        }
        // onShoot runs before the stats below are assigned, so values a listener writes to attack,
        // critical, life or miss are overwritten.
        onShoot.Invoke(bullet);
        // Attack is the bullet's base plus the role's attack scaled by attackRatio, computed with
        // big integers.
        bullet.attack = bullet.attackBase + BigIntegerUtils.Multiply(role.property.attack.bigValue, attackRatio);
        bullet.criticalChance = bullet.criticalChanceBase + role.property.criticalChance.value;
        bullet.criticalDamage = bullet.criticalDamageBase + role.property.criticalDamage.value;
        bullet.life = bullet.lifeBase + (int)role.property.ballLife.value;
        bullet.miss = role.property.missAttack.value;
        bullet.hurtElement = hurtElement;
        bullet.onMiss.AddListener(delegate (HurtData data)
        {
            onMiss.Invoke(data);
        });
    }
}
