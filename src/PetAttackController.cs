/*
 * Drives a pet's combat. Update runs the base attack timer and sets whether the pet can still be
 * targeted, based on how many mission monsters are attacking it. It keeps or drops the current
 * target by distance, and with no target it searches the Monster layer on a timer. AttackHandle
 * either hurts the target directly with a hit effect for melee pets, or fires a ball for ranged
 * pets and forwards the ball's events. When the pet is dying, every monster targeting it, and the
 * pet itself, lose their target.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PetAttackController : BaseShootController
{
    public bool isMeleeAttack;

    public string effectHit = Effect.Hit1;

    private float m_PlayBloodCurrentTime;

    private float m_PlayBloodTime = 1f;
    protected override void Start()
    {
        base.Start();
        // Ranged pets fire on the attack timer from the start; melee pets wait for FindEnemy to
        // pick a target.
        if (!isMeleeAttack)
        {
            autoAttack = true;
        }
        role.onDyingBody.AddListener(g =>
        {
            var roleList = AttackMeRoleList();
            foreach (var item in roleList)
            {
                item.attackController.currentAttackRole = null;
            }
            currentAttackRole = null;
        });
    }

    protected override void Update()
    {
        base.Update();
        // Example: with beAttackedCount 2, two monsters targeting this pet make canBeAttacked
        // false, while one makes it true.
        role.canBeAttacked = AttackMeRoleList().Count < role.property.beAttackedCount.value;
        if (currentAttackRole)
        {
            if (currentAttackRole.isDead || Vector2.Distance(role.transform.position, currentAttackRole.transform.position) > 3)
            {
                // The setter also turns autoAttack off; FindEnemy turns it back on when it finds a
                // new target.
                currentAttackRole = null;
                role.RemoveLimit(RoleLimit.Attacking, true);
                FindEnemy();
            }
            else
            {
                m_PlayBloodCurrentTime += Time.deltaTime;
                // While engaged, a blood effect plays on the target once per m_PlayBloodTime,
                // which is one second by default.
                if (m_PlayBloodCurrentTime >= m_PlayBloodTime)
                {
                    Effect.CreateEffect("Effect/Hit/HitBlood", currentAttackRole.gameObject);
                    m_PlayBloodCurrentTime = 0;
                }
            }
        }
        else
        {
            FindEnemy();
        }
    }

    void FindEnemy()
    {
        if (!findEnemy)
        {
            return;
        }
        m_CurFindTime += Time.deltaTime;
        if (m_CurFindTime >= m_FindTime)
        {
            m_CurFindTime = 0;
            // Searches a 6 unit radius; the 20 unit check below uses the found role's transform
            // position.
            Role role = FindAttackRole("Monster", 6f);
            if (role != null)
            {
                if (Vector2.Distance(this.role.transform.position, role.transform.position) > 20)
                {
                    return;
                }
                currentAttackRole = role;
                this.role.AddLimit(RoleLimit.Attacking);
                autoAttack = true;
            }
        }
    }

    public List<Role> AttackMeRoleList()
    {
        List<Role> roleList = new List<Role>();
        // The foreach casts each entry to Monster. This method runs every frame from Update, so
        // its cost grows with the monster count.
        foreach (Monster item in MissionManager.Instance.currentMission.monsterList)
        {
            if (item.attackController.currentAttackRole == role)
            {
                roleList.Add(item);
            }
        }
        return roleList;
    }

    public override void AttackHandle()
    {
        if (isMeleeAttack)
        {
            // With no target, Attack has still consumed the ready flag, so this attack is skipped.
            if (currentAttackRole)
            {
                onWantAttack.Invoke();
                var hit = (GameObject)GameObject.Instantiate(Resources.Load(effectHit), SceneManager.Instance.effectBox);
                hit.transform.localPosition = currentAttackRole.mainBody.effectPoint;
                hit.transform.localScale = new Vector3(1, 1, 1);
                // The hit effect is placed before this check, so it also shows on misses.
                if (role.property.missAttack.value.R())
                {
                    onMiss.Invoke(null);
                }
                else
                {
                    HurtData hurtData = currentAttackRole.mainBody.Hurt(role.property.attack.bigValue, role.property.criticalChance.value, role.property.criticalDamage.value, new HurtElement(0, 0, 0, 0, 0, 0), role, role);
                    if (hurtData.dead)
                    {
                        onKill.Invoke(hurtData);
                    }
                    onAttack.Invoke();
                    onHit.Invoke(hurtData);
                }
            }
        }
        else
        {
            onWantAttack.Invoke();
            // Uses the last style in bulletStyleList, which must not be empty.
            Ball bullet = ProjectileFactory.CreateBall(bulletStyleList[bulletStyleList.Count - 1], role, transform.localPosition);
            bullet.rectTransform.anchoredPosition3D = Vector3.zero;
            bullet.transform.localPosition = MissionManager.GetShootPoint(role);
            // Damage is the ball's base plus the pet's attack scaled by attackRatio; ballLife is
            // truncated to an int before it is added.
            bullet.attack = bullet.attackBase + role.property.attack.bigValue.Multiply(attackRatio);
            bullet.criticalChance = bullet.criticalChanceBase + role.property.criticalChance.value;
            bullet.criticalDamage = bullet.criticalDamageBase + role.property.criticalDamage.value;
            bullet.life = bullet.lifeBase + (int)role.property.ballLife.value;
            bullet.miss = role.property.missAttack.value;
            bullet.onKill.AddListener(data =>
            {
                onKill.Invoke(data);
            });
            bullet.onHit.AddListener(data =>
            {
                onHit.Invoke(data);
            });
            bullet.onMiss.AddListener(data =>
            {
                onMiss.Invoke(data);
            });
            onAttack.Invoke();
            onShoot.Invoke(bullet);
        }
    }
}
