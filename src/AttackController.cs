/*
 * Holds the attack timing shared by the attack controllers. Update adds frame time to
 * m_CurAttackTime, and once it passes a threshold drawn around attackSpeed it sets m_AttackCD to
 * mark an attack as ready. If autoAttack is on, it fires at once. Attack consumes that flag and
 * calls AttackHandle, which subclasses override to do the actual hit or shot. Assigning
 * currentAttackRole also switches autoAttack. The two Find methods return roles from a 2D physics
 * circle on a named layer.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class AttackController : BaseController
{
    public BaseAttackControllerEvent onWantAttack { get; set; } = new BaseAttackControllerEvent();

    public BaseAttackControllerEvent onAttack { get; set; } = new BaseAttackControllerEvent();

    public AttackControllerEvent onWantHit { get; set; } = new AttackControllerEvent();

    public AttackControllerEvent onHit { get; set; } = new AttackControllerEvent();

    public AttackControllerEvent onKill { get; set; } = new AttackControllerEvent();

    public AttackControllerEvent onMiss { get; set; } = new AttackControllerEvent();

    public bool autoAttack;

    public bool enabledAttack;

    public bool canAttack;

    public bool findEnemy;

    protected bool m_AutoShoot;

    protected bool m_AttackCD;

    protected float m_CurAttackTime;

    public float attackRatio;

    public float ballisticSpeed;

    public float attackSpeedRangeMin;

    public float attackSpeedRangeMax;

    public virtual float attackSpeed
    {
        get
        {
            return m_Property.attackSpeed.value;
        }
    }

    public System.Collections.Generic.List<string> bulletStyleList;

    public Transform shootPointRect;

    public Vector3 shootPoint;

    protected BaseMoveController moveController
    {
        get
        {
            return role.moveController;
        }
    }

    protected float m_CurFindTime;

    protected float m_FindTime;

    public HurtElement hurtElement;

	protected int attactRoleMaxCount;

	protected virtual void Start()
	{
		// Clearing the target on death also turns autoAttack off through the currentAttackRole
		// setter.
		role.onDead.AddListener(g =>
		{
			currentAttackRole = null;
		});
	}

	protected virtual void Update()
    {

		// While attacking is disabled, the timer is frozen and any ready flag is kept.
		if (!enabledAttack)
        {
            return;
        }
        // An attackSpeed of 0 leaves the attack always ready, so each Attack call that passes the
        // checks fires.
        if (attackSpeed == 0)
        {
            m_AttackCD = true;
            return;
        }
        m_CurAttackTime += Time.deltaTime;
        // The threshold is drawn again each frame: attackSpeed 1, attackSpeedRangeMin 0.2 and
        // attackSpeedRangeMax 0.3 give a value between 0.8 and 1.3 seconds.
        if (m_CurAttackTime >= UnityEngine.Random.Range(attackSpeed - attackSpeedRangeMin, attackSpeed + attackSpeedRangeMax))
        {
            m_AttackCD = true;
            m_CurAttackTime = 0;
            if (autoAttack)
            {
                Attack();
            }
        }
    }

    /// <summary>
    /// Fires at most once per ready flag; calls made while the flag is clear are dropped rather
    /// than queued.
    /// </summary>
    public virtual void Attack()
    {
        if (!enabledAttack)
        {
            return;
        }
        if (!canAttack)
        {
            return;
        }
        if (m_AttackCD)
        {
            m_AttackCD = false;
            AttackHandle();
        }
    }

    public virtual void AttackHandle()
    {
    }

    private Role m_currentAttackRole;

    public Role currentAttackRole
    {
        get
        {
            return m_currentAttackRole;
        }
        set
        {
            m_currentAttackRole = value;
            if (m_currentAttackRole != null)
            {
                autoAttack = true;
            }
            else
            {
                autoAttack = false;
            }
        }
    }

    protected System.Collections.Generic.List<Role> FindAllAttackRole(string layer, float range)
    {
        System.Collections.Generic.List<Role> roleList = new System.Collections.Generic.List<Role>();
        foreach (var c in Physics2D.OverlapCircleAll(role.transform.position, range, 1 << LayerMask.NameToLayer(layer)))
        {
            if (c != null)
            {
                var body = c.GetComponent<Body>();
                // Colliders without a Body, bodies without a role, and dead or dying roles are
                // left out.
                if (body != null && body.role != null && !body.role.isDead&&!body.role.isDying)
                {
                    roleList.Add(body.role);
                }
            }
        }
        return roleList;
    }

    protected Role FindAttackRole(string layer, float range)
    {
        // Returns the role of the single collider that OverlapCircle reports; unlike
        // FindAllAttackRole, it does not skip dead or dying roles.
        var c = Physics2D.OverlapCircle(role.transform.position, range, 1 << LayerMask.NameToLayer(layer));
        if (c == null)
        {
            return null;
        }
        var body = c.GetComponent<Body>();
        if (body == null)
        {
            return null;
        }
        return body.role;
    }

    public class BaseAttackControllerEvent : UnityEvent
    {
    }

    public class AttackControllerEvent : UnityEvent<HurtData>
    {
    }
}
