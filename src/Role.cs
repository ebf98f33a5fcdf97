/*
 * Ties a character's model, body parts, controllers and state together. SetModel adopts the
 * model's property and immune list. Init then wires the child Body components so their collision,
 * hurt, dying and death events resurface as role events. A list of limits is re-read every physics
 * step to switch movement, attack and skills on or off. Experience rolls over into levels, and
 * each level change refreshes bodies and recomputes needExp from the model. Death of the main body
 * triggers Dead, which kills the other bodies and returns the object to a pool.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System.Numerics;
using Vector3 = UnityEngine.Vector3;

[RequireComponent(typeof(BuffController))]
public class Role : GameProp, IExperience, ILimit
{
    public class RoleEvent : UnityEvent { }
    public class RoleBodyEvent : UnityEvent<HurtData> { }
    public RoleEvent onFight { get; set; } = new RoleEvent();
    public RoleEvent onLevelChange { get; set; } = new RoleEvent();
    public RoleEvent onExpChange { get; set; } = new RoleEvent();
    public RoleEvent onCure { get; set; } = new RoleEvent();
    public RoleEvent onBeAttack { get; set; } = new RoleEvent();
    public RoleEvent onSkillUpdate { get; set; } = new RoleEvent();
    public RoleBodyEvent onHurtBody { get; set; } = new RoleBodyEvent();
    public RoleBodyEvent onDyingBody { get; set; } = new RoleBodyEvent();
    public RoleBodyEvent onDodgeBody { get; set; } = new RoleBodyEvent();
    public RoleBodyEvent onHurtBodyFinish { get; set; } = new RoleBodyEvent();
    public RoleBodyEvent onInjured { get; set; } = new RoleBodyEvent();

    /// <summary>
    /// Derived from the limit list, so it turns false whenever that list is replaced in Init,
    /// Reborn or Dead.
    /// </summary>
    public bool isDying { get => limitList.Contains(RoleLimit.Dying); }
    public bool isDead;
    public bool isCorpse;

    public BaseRoleModel model;
    public string modelName;
    public BaseMoveController moveController;
    public AttackController attackController;
    public Vector3 attackPoint;
    public BuffController buffController;
    public BuffController[] buffControllers;
    public bool canBeAttacked;
    public Body mainBody;
    public Body[] bodyList;

    public Property property = new Property();
    public List<RoleLimit> immuneList = new List<RoleLimit>();
    /// <summary>
    /// May hold duplicates, because AddLimit appends on every call; HasLimit is true while any copy
    /// remains.
    /// </summary>
    List<RoleLimit> limitList = new List<RoleLimit>();
    public bool irresistible;
    public virtual List<string> ally { get; }
    public virtual List<string> enemy { get; }
    bool m_IsFight;
    public bool isFight { get => m_IsFight; }

    /// <summary>
    /// OnFight applies the new flag to the skill and attack controllers before the onFight
    /// listeners run; buffs are cleared both when entering and when leaving a fight.
    /// </summary>
    public void Fight(bool value)
    {
        m_IsFight = value;
        OnFight();
        onFight.Invoke();
        ClearBuff();
    }
    protected virtual void OnFight()
    {
        // skillController comes from the model, so SetModel must run before this.
        skillController.enabledSkill = isFight;
        if (attackController)
            attackController.canAttack = isFight;
    }

    /// <summary>
    /// Requires model to be set and bodyList to be non-null; the move and attack controllers are
    /// fetched or added before UpdateLimit, which writes to both.
    /// </summary>
    public virtual void Init()
    {
        isDead = false;
        isCorpse = false;
        limitList = new List<RoleLimit>();
        InitBody();
        needExp = model.GetNeedExp(level);
        moveController = GetComponent<BaseMoveController>();
        buffController = GetComponent<BuffController>();
        buffControllers = GetComponentsInChildren<BuffController>();
        // Adds an AttackController only when none has been assigned.
        if (attackController == null)
            attackController = gameObject.AddComponent<AttackController>();
        OnFight();
        UpdateLimit();
    }

    /// <summary>
    /// Clears buffs and limits and refreshes each body, but leaves isDead and isCorpse as they are.
    /// </summary>
    public void Reborn()
    {
        ClearBuff();
        limitList = new List<RoleLimit>();
        foreach (var item in bodyList) { item.Refresh(); }
    }

    public string modelId { get => model.id; }
    public int grade { get => model.grade; }
    /// <summary>
    /// The role and the model keep the same immuneList instance, and the model gets a back
    /// reference to this role.
    /// </summary>
    public virtual void SetModel(BaseRoleModel data)
    {
        model = data;
        data.role = this;
        property = data.property;
        modelName = data.name;
        immuneList = data.immuneList;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        if (model != null) { model.FixedUpdate(); }
        // Runs every physics step, so limits added or removed take effect within one step.
        UpdateLimit();
    }

    /// <summary>
    /// First resets movement, attack and skills to allowed, then lets each limit present only
    /// switch capabilities off, so several limits combine as a union. For example, Move plus Attack
    /// blocks moving and attacking but leaves skills enabled.
    /// </summary>
    public void UpdateLimit()
    {
        if (limitList.Count != 0)
        {
            moveController.canMove = true;
            attackController.canAttack = true;
            // This toggles the component's enabled flag, which is separate from the enabledSkill
            // flag set in OnFight.
            skillController.enabled = true;
            animeImage.Play();
            if (limitList.Contains(RoleLimit.Dying) || limitList.Contains(RoleLimit.Suspended))
            {
                moveController.canMove = false;
                attackController.canAttack = false;
                skillController.enabled = false;
            }
            if (limitList.Contains(RoleLimit.Channel))
            {
                moveController.canMove = false;
                attackController.canAttack = false;
                // Channel is the only limit that pauses the animation; every other state resumes
                // it above.
                animeImage.Pause();
            }
            if (limitList.Contains(RoleLimit.Move))
            {
                moveController.canMove = false;
            }
            if (limitList.Contains(RoleLimit.Attacking))
            {
                moveController.canMove = false;

            }
            if (limitList.Contains(RoleLimit.Attack))
            {
                attackController.canAttack = false;
            }
            if (limitList.Contains(RoleLimit.Skill))
            {
                skillController.enabled = false;
            }
        }
        else
        {
            moveController.canMove = true;
            attackController.canAttack = true;
            skillController.enabled = true;
            animeImage.Play();
        }
    }

    public float mp { get => mpController.mp; }
    public float mpMax { get => mpController.mpMax; }
    public MpController mpController { get => model.mpController; }
    public SkillController skillController { get => model.skillController; }
    public SkillController skillEquipController { get => model.skillEquipController; }

    /// <summary>
    /// Limits in immuneList are ignored silently; any other value is appended even if it is already
    /// present.
    /// </summary>
    public void AddLimit(RoleLimit value)
    {
        if (immuneList.Contains(value))
            return;
        limitList.Add(value);
    }
    public bool HasLimit(RoleLimit value)
    {
        return limitList.Contains(value);
    }
    /// <summary>
    /// With all set, every copy is removed; otherwise only the first copy goes.
    /// </summary>
    public void RemoveLimit(RoleLimit value, bool all = false)
    {
        if (all)
        {
            for (int i = 0; i < limitList.Count; i++)
            {
                RoleLimit r = limitList[i];
                if (r == value)
                {
                    limitList.Remove(r);
                    // Steps back so the element shifted into slot i is checked too. With [Move,
                    // Move, Attack], removing Move with all set removes both copies and keeps
                    // Attack.
                    i--;
                }
            }
        }
        else
        {
            limitList.Remove(value);
        }
    }
    /// <summary>
    /// Depends on Init having filled buffController and buffControllers.
    /// </summary>
    public void ClearBuff()
    {
        buffController.Clear();
        foreach (BuffController item in buffControllers)
        {
            item.Clear();
        }
    }

    /// <summary>
    /// An already filled bodyList is kept as is and no listeners are added; only an empty one is
    /// replaced by the child Body components and wired.
    /// </summary>
    protected virtual void InitBody()
    {
        if (bodyList.Length != 0)
            return;
        bodyList = GetComponentsInChildren<Body>();
        foreach (Body item in bodyList)
        {
            item.role = this;
            // If several bodies are marked main, the last one found becomes mainBody.
            if (item.main) { mainBody = item; }
            item.onCollision.AddListener((Body v, Collision2D v1) => { onCollision.Invoke(this, v1); });
            item.onTriggerEnter.AddListener((Body v, Collider2D v1) => { onTriggerEnter.Invoke(this, v1); });
            item.onTriggerExit.AddListener((Body v, Collider2D v1) => { onTriggerExit.Invoke(this, v1); });
            item.onTriggerStay.AddListener((Body v, Collider2D v1) => { onTriggerStay.Invoke(this, v1); });
            item.onInjured.AddListener( (HurtData data) => { onInjured.Invoke(data); });
            item.onHurt.AddListener((HurtData data) => { onHurtBody.Invoke(data); });
            item.onHurtFinish.AddListener((HurtData data) => { onHurtBodyFinish.Invoke(data); });
            item.onCure.AddListener((Body body) => { onCure.Invoke(); });
            item.onDying.AddListener((HurtData data) => { onDyingBody.Invoke(data); });
            item.onDodge.AddListener((HurtData data) => { onDodgeBody.Invoke(data); });
            // Only a main body's death kills the role; other bodies can die on their own.
            item.onDead.AddListener((Body value) => { if (value.main) Dead(); });
            item.Refresh();
        }
    }

    AnimeImage m_AnimeImage;
    /// <summary>
    /// Cached on first access from the children; the search is repeated while nothing is found.
    /// </summary>
    public AnimeImage animeImage
    {
        get
        {
            if (m_AnimeImage == null)
            {
                m_AnimeImage = gameObject.GetComponentInChildren<AnimeImage>();
            }
            return m_AnimeImage;
        }
    }
    /// <summary>
    /// Setting the level refreshes every body and recomputes needExp before onLevelChange.
    /// </summary>
    public virtual int level
    {
        get => m_Level;
        // Requires model and bodyList; bodies are refreshed before needExp changes and before
        // onLevelChange listeners run.
        set
        {
            m_Level = value;
            model.level = value;

            foreach (Body item in bodyList) {
                item.Refresh();
            }

            needExp = model.GetNeedExp(level);
            onLevelChange.Invoke();
        }
    }
    protected int m_Level=1;
    protected void ClearBody()
    { }

    /// <summary>
    /// Clears limits and re-enables the controllers so a pooled object comes back usable. onDead
    /// fires before pooling, and the main body is skipped because its death is what calls this.
    /// isDead is set only after DestroyToPools.
    /// </summary>
    public virtual void Dead()
    {
        limitList = new List<RoleLimit>();
        if (attackController.currentAttackRole)
            attackController.currentAttackRole = null;
        moveController.enabled = true;
        attackController.enabled = true;
        skillController.enabled = true;
        onDead.Invoke(this);//在销毁游戏物体之前做出反应
        foreach (Body item in bodyList)
        {
            if (item != mainBody)
                item.Dead();
        }
        ObjectProp.DestroyToPools(gameObject, 0);
        isDead = true;
        ClearBuff();
    }

    /// <summary>
    /// Position in the parent's local space; the role must have a parent transform.
    /// </summary>
    public Vector3 point
    {
        get
        {
            var p = transform.position;
            return transform.parent.InverseTransformPoint(p);
        }
    }

    /// <summary>
    /// Unlike Dead, this kills every body that is not already dead, main body included, before the
    /// base Kill.
    /// </summary>
    public override void Kill(float value = 0)
    {
        isDead = true;
        foreach (var body in bodyList)
        {
            if (!body.isDead)
                body.Dead();
        }
        ClearBuff();
        base.Kill(value);
    }

    #region 经验

    public BigInteger needExp { get; set; } = 50;
    public virtual BigInteger provideExp { get; set; } = 50;
    BigInteger m_Exp = 0;

    /// <summary>
    /// Sums the requirements of levels 0 to level-1 plus current exp. At level 2 this gives
    /// GetNeedExp(0) + GetNeedExp(1) + exp.
    /// </summary>
    public BigInteger cumulationExp
    {
        get
        {
            BigInteger n = 0;
            for (int i = 0; i < level; i++)
            {
                n += model.GetNeedExp(i);
            }
            n += exp;
            return n;
        }
    }

    /// <summary>
    /// Every assignment fires onExpChange, so one AddExp that levels up fires it several times.
    /// </summary>
    public BigInteger exp
    {
        get => m_Exp;
        set
        {
            m_Exp = value;
            onExpChange.Invoke();
        }
    }
    /// <summary>
    /// Carries surplus into the next level and recurses with 0 to handle multi-level gains. With
    /// needExp 50, exp 40 and an addition of 70, exp becomes 110. The surplus 60 is kept, level
    /// rises and needExp is recomputed, say to 80. The recursive AddExp(0) stops because 60 &lt;
    /// 80, and then LevelUp runs once.
    /// </summary>
    public virtual void AddExp(BigInteger value)
    {
        exp += value;
        if (exp >= needExp)
        {
            BigInteger n = exp - needExp;
            // exp is zeroed before level++, so onLevelChange listeners see 0 rather than the old
            // or the surplus value.
            exp = 0;
            level++;
            exp = n;
            AddExp(0);
            // Runs after the recursive call, so with several levels gained the innermost LevelUp
            // runs first, once per level.
            LevelUp();
        }
    }
    protected virtual void LevelUp()
    {
    }
    #endregion
}
