/*
 * Runs one projectile: it turns physics contacts into typed events and damage, counts down a hit
 * budget, and sends itself back to an object pool when spent. A contact with a Part that has a
 * Body goes through CollisionLifeController, which either misses or builds hurt data and calls
 * body.Hurt, raising onWantHit, onHit and onKill around it; either way life drops by one. Reaching
 * zero life runs the life setter's death path: onDead, a boom effect, then Kill. Kill clears its
 * listeners and per-life state so the pooled object starts blank, and isDestroy blocks contacts
 * between death and reuse.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Numerics;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class BaseBall : GameProp
{
    /// <summary>
    /// Set once life reaches zero; while true, the contact callbacks return at once. The role
    /// setter and Ball.OnEnable clear it for the next use.
    /// </summary>
    public bool isDestroy = false;

    public int cost;

    public float criticalChanceBase = 0;
    public float criticalDamageBase = 0;
    public float bouncinessBase = 0;
    public int   lifeBase       = 0;

    /// <summary>
    /// BigInteger, so attack values are not capped by the int range.
    /// </summary>
    public BigInteger attackBase = 0;

    public BigInteger attack = 0;

    public float criticalChance = 0;

    public float criticalDamage = 0;

    public int needMp = 0;


    /// <summary>
    /// Prefab spawned under the scene's boomEffectBox when life reaches zero, scaled by
    /// boomEffectScale.
    /// </summary>
    public UnityEngine.Object boomEffect = null;
    public Vector3 boomEffectScale = Vector3.one;

    public GameObject ballImage = null;

    public GameObject effect = null;

    /// <summary>
    /// 球是否处于休眠状态
    /// </summary>
    public bool isSleeping = false;

    /// <summary>
    /// Resource path of the pooled prefab; Kill compares it with the object's name to choose
    /// whether this object or its parent goes back to the pool.
    /// </summary>
    public string url;

    public GamePropCollisionEvent onCollision { get; set; } = new GamePropCollisionEvent();
    public GamePropTriggerEvent   onTriggerEnter { get; set; } = new GamePropTriggerEvent();
    public GamePropTriggerEvent   onTriggerExit { get; set; } = new GamePropTriggerEvent();
    public GamePropTriggerEvent   onTriggerStay { get; set; } = new GamePropTriggerEvent();

    /// <summary>
    /// 碰到角色碰撞体
    /// </summary>
    public BallCollisionEvent onCollisionPart { get; set; } = new BallCollisionEvent();

    /// <summary>
    /// 碰到角色碰撞体
    /// </summary>
    public BallCollisionEvent onTriggerEnterPart { get; set; } = new BallCollisionEvent();

    /// <summary>
    /// 碰到障碍物碰撞软体
    /// </summary>
    public BallCollisionEvent onCollisionObstacle { get; set; } = new BallCollisionEvent();

    /// <summary>
    /// 碰到障碍物碰撞盒子
    /// </summary>
    public BallCollisionEvent onTriggerEnterObstacle { get; set; } = new BallCollisionEvent();

    /// <summary>
    /// Raised after the hurt data is built and before body.Hurt, so listeners see it before the
    /// body applies it.
    /// </summary>
    public BallEvent onWantHit { get; set; } = new BallEvent();

    public BallEvent onHit { get; set; } = new BallEvent();

    public BallEvent onKill { get; set; } = new BallEvent();

    public BallEvent onMiss { get; set; } = new BallEvent();

    /// <summary>
    /// miss = 0.1 表示miss概率是10%
    /// </summary>
    [Range(0, 1)]
    public float miss;

    private Rigidbody2D m_Rigidbody;

    /// <summary>
    /// Looks for a Rigidbody2D on this object, then on its children, and adds one if neither has
    /// it; the result is cached.
    /// </summary>
    public new Rigidbody2D rigidbody
    {
        get
        {
            if (m_Rigidbody == null)
            {
                m_Rigidbody = GetComponent<Rigidbody2D>();
                if (m_Rigidbody == null)
                {
                    m_Rigidbody = GetComponentInChildren<Rigidbody2D>();
                }
                if (m_Rigidbody == null)
                {
                    m_Rigidbody = gameObject.AddComponent<Rigidbody2D>();
                }
            }
            return m_Rigidbody;
        }
    }

    public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
    {
        rigidbody.AddForce(force, mode);
    }

    private Role m_Role;

    public Role role
    {
        set
        {
            m_Role = value;
            // Assigning a role re-arms a pooled ball by clearing isDestroy.
            isDestroy = false;
        }
        get
        {
            return m_Role;
        }
    }

    private int m_Life = 3;

    /// <summary>
    /// While true, the life setter ignores every assignment, so hits cannot lower life or start the
    /// death path through it.
    /// </summary>
    public bool invincibility = false;

    public bool isDamage = false;

    /// <summary>
    /// 生命值
    /// 小于0 会调用Kill 方法
    /// </summary>
    public int life
    {
        set
        {
            if (invincibility)
            {
                return;
            }

            // Only a drop counts as damage; raising or keeping life leaves isDamage alone. Kill
            // clears the flag.
            if (value < m_Life)
            {
                isDamage = true;
            }

            m_Life = value;

            // Example: m_Life is 1, a hit runs life--, value 0 lands here, so onDead fires, the
            // boom plays and Kill runs.
            if (m_Life <= 0)
            {
                isDestroy = true;
                // onDead must fire before Kill, because Kill removes all of its listeners.
                onDead.Invoke(this);
                if (boomEffect)
                {
                    GameObject boom = Instantiate(boomEffect, MonoSingleton<SceneManager>.Instance.boomEffectBox) as GameObject;
                    boom.AddComponent<ParticleAutoDestruction>();
                    boom.transform.position = transform.position;
                    boom.transform.localScale = boomEffectScale;
                }

                Kill(0);
            }
        }
        get
        {
            return m_Life;
        }
    }

    /// <summary>
    /// 伤害类型
    /// </summary>
    public HurtElement hurtElement;

    /// <summary>
    /// Counts hits that reached a body since the last Kill; misses are not counted.
    /// </summary>
    public int useLife;

    /// <summary>
    /// Seconds the ball has moved less than 0.1 units per step on both axes.
    /// </summary>
    private float m_SleepCount;

    private float m_LastX;
    private float m_LastY;

    protected override void Start()
    {
        // Records the position used by the stillness check and gives each start a fresh
        // HurtElement.
        m_LastX = transform.position.x;
        m_LastY = transform.position.y;
        hurtElement = new HurtElement(1, 0, 0, 0, 0, 0);
    }

    protected override void OnCollisionEnter2D(Collision2D collider)
    {
        if (isDestroy)
        {
            return;
        }

        onCollision.Invoke(this, collider);
        // collider.collider is the other object's collider, so the Part is looked up on whatever
        // the ball hit.
        var part = collider.collider.gameObject.GetComponent<Part>();

        // Only parts attached to a body are hit; a Part without a body raises nothing here.
        if (part && part.body)
        {
            onCollisionPart.Invoke(new BallCollision
            {
                ball = this,
                part = part
            });
            CollisionLifeController(part.body);
        }

        //障碍物盒子类型碰撞
        if (LayerMask.LayerToName(collider.gameObject.layer) == "Obstacle")
        {
            onCollisionObstacle.Invoke(new BallCollision { ball = this, obstacle = collider.gameObject });
        }
    }

    protected override void OnTriggerEnter2D(Collider2D collider)
    {
        if (isDestroy)
        {
            return;
        }

        onTriggerEnter.Invoke(this, collider);
        var part = collider.gameObject.GetComponent<Part>();
        if (part && part.body)
        {
            // Trigger contacts with a part raise onCollisionPart, the same event solid contacts
            // use.
            onCollisionPart.Invoke(new BallCollision
            {
                ball = this,
                part = part
            });
            CollisionLifeController(part.body);
        }
    }

    protected override void OnTriggerExit2D(Collider2D collision)
    {
        onTriggerExit.Invoke(this, collision);
    }

    protected override void OnTriggerStay2D(Collider2D collision)
    {
        onTriggerStay.Invoke(this, collision);
    }

    private void TimeDeadHandle()
    {
        onDead.Invoke(this);
        Kill(0);
    }

    /// <summary>
    /// 碰撞生命值控制
    /// </summary>
    private void CollisionLifeController(Body body)
    {
        // When Extension.R(miss) returns true the body is not hurt, onMiss gets null instead of
        // hurt data, and the ball still loses one life.
        if (Extension.R(miss))
        {
            onMiss.Invoke(null);
            life--;
            return;
        }

        var hurt = HurtData.Create(true, attack, criticalChance, criticalDamage, hurtElement, this, role);
        hurt.sufferBody = body;
        onWantHit.Invoke(hurt);

        body.Hurt(hurt);

        onHit.Invoke(hurt);
        if (hurt.dead)
        {
            onKill.Invoke(hurt);
        }

        // Each hit costs one life whether or not it killed; starting from the default 3, a ball
        // that keeps hitting goes out on the third hit.
        life--;
        useLife++;
    }

    public override void Kill(float value = 0)
    {
        // Removing listeners, zeroing counters and dropping the role return the ball to a blank
        // state for its next use from the pool.
        onCollision.RemoveAllListeners();
        onTriggerEnter.RemoveAllListeners();
        onTriggerExit.RemoveAllListeners();
        onTriggerStay.RemoveAllListeners();
        onDead.RemoveAllListeners();
        onHit.RemoveAllListeners();
        onTimeFrame.RemoveAllListeners();

        onCollisionObstacle.RemoveAllListeners();
        onTriggerEnterObstacle.RemoveAllListeners();
        onCollisionPart.RemoveAllListeners();
        onTriggerEnterPart.RemoveAllListeners();

        useLife = 0;
        isDamage = false;

        m_Role = null;
        m_Life = 0;

        // Drops a pending scheduled TimeDeadHandle so it cannot reach the ball after it has been
        // reused.
        CancelInvoke("TimeDeadHandle");
        if (effect) effect.SetActive(false);
        // A ball whose own name is the prefab path is the pooled object itself; otherwise its
        // parent is what goes back to the pool.
        if (gameObject.name == url)
        {
            DestroyToPools(gameObject, value);
        }
        else
        {
            DestroyToPools(gameObject.transform.parent.gameObject, value);
        }    
    }

    protected override void FixedUpdate()
    {
        // Below -700 in anchored y the ball dies as on zero life, but without the boom effect.
        if(transform.GetComponent<RectTransform>().anchoredPosition.y < -700)
        {
            onDead.Invoke(this);
            Kill(0);
        }

        if (effect)
        {
            //因为是特效，实例化 飞行特效需要移动，这样的赋值是为了跟随球
            effect.transform.localPosition = transform.localPosition;
            effect.transform.localRotation = transform.localRotation;
        }

        // Movement is measured against the previous step, not where stillness began. Example: at a
        // 0.02 s fixed step, 150 steps of under 0.1 units each pass 3 seconds and set isSleeping.
        if(Mathf.Abs(m_LastX - transform.position.x) < 0.1f && Mathf.Abs(m_LastY - transform.position.y) < 0.1f)
        {
            m_SleepCount += Time.deltaTime;
        }
        else
        {
            m_SleepCount = 0;
        }

        // The counter resets when the ball moves, but this method never clears isSleeping.
        if(m_SleepCount > 3)
        {
            isSleeping = true;
        }

        m_LastX = transform.position.x;
        m_LastY = transform.position.y;
    }

    /// <summary>
    /// 有些子弹会攻击关闭的角色 需要延迟显示
    /// </summary>
    public void ShowEffect()
    {
        // Invoke finds ShowEffect1 by its name string, so renaming that method breaks the delay.
        Invoke("ShowEffect1", 0.1f);
    }

    private void ShowEffect1()
    {
        if (effect) effect.SetActive(true);
    }

    public class GamePropCollisionEvent : UnityEvent<BaseBall, Collision2D>
    {

    }

    public class GamePropTriggerEvent : UnityEvent<BaseBall, Collider2D>
    {

    }

    public class BallCollisionEvent : UnityEvent<BallCollision>
    {

    }

    public class BallEvent : UnityEvent<HurtData>
    {
    }
}
