/*
 * Tracks hit points, a shield counter and invincibility for one body of a Role, and turns incoming
 * HurtData into hit-point loss. Collision and trigger callbacks from the body itself and from its
 * Part children are re-raised as Body events, so listeners subscribe in one place. Hurt runs
 * dodge, shield, damage reduction, crit, element resistance, defense and block in that order
 * before changing hp, then fires its events and calls Dead. Update drives regeneration, limit
 * flags and the pooled hp bar, whose width UpdateHP derives from hp over hpMax.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 玩家和怪的躯体
/// 拥有血量
/// </summary>
[RequireComponent(typeof(BuffController))]
public class Body : MonoBehaviour, ILimit
{
    /// <summary>
    /// 部位列表
    /// </summary>
    public List<Part> partsList = new List<Part>();

    /// <summary>
    /// Active RoleLimit flags. AddLimit appends, so duplicates are allowed, and List.Remove takes
    /// out one entry per call, so a flag stays active until each Add is matched by a Remove.
    /// </summary>
    private List<RoleLimit> limitList = new List<RoleLimit>();

    /// <summary>
    /// 是否是本体
    /// </summary>
    public bool main;

    /// <summary>
    /// Looked up lazily in the role getter when unset; LoopHP uses its size to place the hp bar
    /// above the sprite.
    /// </summary>
    public SpriteRenderer spriteRenderer;
   
    #region 事件
    //碰撞事件
    public class BodyCollisionEvent : UnityEvent<Body, Collision2D> { }
    public BodyCollisionEvent onCollision { get; set; } = new BodyCollisionEvent();

    public class BodyTriggerEvent : UnityEvent<Body, Collider2D> { }
    public BodyTriggerEvent onTriggerEnter { get; set; } = new BodyTriggerEvent();

    public BodyTriggerEvent onTriggerExit { get; set; } = new BodyTriggerEvent();

    public BodyTriggerEvent onTriggerStay { get; set; } = new BodyTriggerEvent();
    //HP事件

    public class HpEvent : UnityEvent<Body> { }
    //HP变化
    public HpEvent onHp { get; set; } = new HpEvent();
    //死亡
    public HpEvent onDead { get;  set; } = new HpEvent();
    //治愈
    public HpEvent onCure { get; set; } = new HpEvent();

    public class HurtDataEvent : UnityEvent<HurtData> { }
    //受伤
    public HurtDataEvent onHurt { get; set; } = new HurtDataEvent();
    //濒死
    public HurtDataEvent onDying { get; set; } = new HurtDataEvent();
    //闪避
    public HurtDataEvent onDodge { get; set; } = new HurtDataEvent();

    public HurtDataEvent onHurtFinish { get; set; }=new HurtDataEvent();
    //成功受到伤害
    public HurtDataEvent onInjured { get; set; } = new HurtDataEvent();

    #endregion

    /// <summary>
    /// 所属角色
    /// </summary>
    public Role role
    {
        get
        {
            // Once dead or destroyed, only the cached role is returned, so no component lookups
            // run on a disabled or destroyed object.
            if (isDead || this == null || m_IsDestroy)
            {
                return m_Role;
            }
            if (spriteRenderer == null)
                spriteRenderer = GetComponent<SpriteRenderer>();
         
            //获取role
            if (m_Role == null && !m_IsDestroy)
            { 
                // GetComponentInParent also checks this object, so the nearest Role on this object
                // or an ancestor wins.
                m_Role = GetComponentInParent<Role>();
            }
            if (m_Role == null)
                m_Role = GetComponent<Role>();
            return m_Role;
        }
        set
        {
            m_Role = value;
        }
    }

    public void AddLimit(RoleLimit value)
    {
        limitList.Add(value);
    }

    public void RemoveLimit(RoleLimit value,bool all=false)
    {
        limitList.Remove(value);
    }

    public bool HasLimit(RoleLimit value)
    {
        return limitList.Contains(value);
    }

    public void UpdateLimit()
    {
        if(limitList.Count != 0)
        {
            // Rebuilt from the list on every Update, so a value written straight to invincibility
            // lasts only until the next frame.
            invincibility = limitList.Contains(RoleLimit.Invincibility);
        }
        else
        {
            invincibility = false;
        }
    }
    /// <summary>
    /// Scales hpMax; Monster.InitBody sets it from the model's life value.
    /// </summary>
    [Min(1f)]
    public float maxHpMultiple = 1.0f;

    private void Update()
    {
        // A body whose role is not fighting freezes its bar and regeneration; with no role at all
        // the steps below still run, minus regeneration.
        if (role != null && !role.isFight)
            return;
       
        //血条
        LoopHP();
        if (role)
        {
            // Regeneration ticks once every m_CureTime seconds, which Refresh sets to one second.
            m_CurCureTime += Time.deltaTime;
            //回血
            if (m_CurCureTime >= m_CureTime)
            {
                m_CurCureTime = 0;
                //条件是回血!=0
                if(role.property.cureHP.value != 0f)
                    CureHandle();
            }
        }
        UpdateLimit();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Awake()
    {
        InitBuff();
        // Each Part's events are re-raised with this Body as sender, so a hit on any part reaches
        // body listeners; the part argument is dropped.
        foreach (var item in partsList)
        {
            item.onCollision.AddListener((g,c) =>
            {
                onCollision.Invoke(this, c);
            });

            item.onTriggerEnter.AddListener((g, c) =>
            {
                onTriggerEnter.Invoke(this, c);
            });

            item.onTriggerExit.AddListener((g, c) =>
            {
                onTriggerExit.Invoke(this, c);
            });

            item.onTriggerStay.AddListener((g, c) =>
            {
                onTriggerStay.Invoke(this, c);
            });
        }
        // Captured once here, including this object's own colliders; colliders added later are not
        // toggled by colliderEnabled.
        colliderList = GetComponentsInChildren<Collider2D>();
    }

    
    

    public void colliderEnabled(bool value)
    {
        //是否可以触发
        foreach (var item1 in colliderList)
        {
            item1.enabled = value;
        }
    }
    
    private Role m_Role;

    /// <summary>
    /// 碰撞体列表
    /// </summary>
    private UnityEngine.Collider2D[] colliderList;
    
    /// <summary>
    /// 回血计时
    /// </summary>
    private float m_CurCureTime;
    
    /// <summary>
    /// 回血间隔
    /// </summary>
    private float m_CureTime;
    
    /// <summary>
    /// 状态设置
    /// </summary>
    public void Refresh()
    {
        gameObject.SetActive(true);
        isDead = false;
        LoopHP();
        //玩家出生刷新为最大血量
        hp = hpMax;
        onHp.Invoke(this);
        // With both at one second, the first regeneration tick lands on the first Update in which
        // the role is fighting.
        m_CurCureTime = 1.0f;
        m_CureTime = 1.0f;
    }

    //碰撞
    protected virtual void OnCollisionEnter2D(Collision2D collider)
    {
        onCollision.Invoke(this, collider);
    }

    //触发
    protected virtual void OnTriggerEnter2D(Collider2D collider)
    {
        onTriggerEnter.Invoke(this, collider);
    }

    protected virtual void OnTriggerExit2D(Collider2D collision)
    {
        onTriggerExit.Invoke(this, collision);
    }

    protected virtual void OnTriggerStay2D(Collider2D collision)
    {
        onTriggerStay.Invoke(this, collision);
    }

    private void CureHandle()
    {
        // The cast truncates, e.g. cureHP 2.7 restores 2; a negative value drains hp through the
        // same setter and is then blocked by invincibility.
        hp += (int)role.property.cureHP.value;
    }


    /// <summary>
    /// Public route to the private hp setter, so clamping, invincibility and events all apply; Hurt
    /// uses it for life steal on the attacker.
    /// </summary>
    public void SetHP(BigInteger value)
    {
        hp = value;
    }

    /// <summary>
    /// 无敌状态
    /// </summary>
    public bool invincibility
    {
        get { return m_invincibility; }
        set
        {
            if (value == m_invincibility)
                return;
            m_invincibility = value;
        }
    }

    /// <summary>
    /// 是否无敌
    /// </summary>
    private bool m_invincibility;

    /// <summary>
    /// 盾
    /// </summary>
    public int shield
    {
        get { return m_shield; }
        set
        {
            m_shield = value;
            // Any value above 10 is capped at 10.
            if (m_shield > 10)
                m_shield = 10;
            // Negative values clamp to 0, so decrementing an empty shield leaves it at 0.
            if (m_shield < 0)
                m_shield = 0;
        }
    }

    /// <summary>
    /// 盾
    /// </summary>
    private int m_shield=0;

    /// <summary>
    /// 是否死亡
    /// </summary>
    public bool isDead;

    /// <summary>
    /// Set in OnDestroy; afterwards hp can no longer drop and role lookups stop.
    /// </summary>
    private bool m_IsDestroy;

    public BigInteger hpMax
    {
        get
        {
            if (role == null)
            {
                return 0;
            }
            // 0 without a role; otherwise the role's maxHP passed through Multiply with
            // maxHpMultiple.
            return role.property.maxHP.bigValue .Multiply(maxHpMultiple);
        }
    }


    public float hpRatio
    {
        get
        {
            // Ratio extension over hpMax; UpdateHP uses the same ratio for the bar width.
            return hp.Ratio(hpMax);
        }
    }


    /// <summary>
    /// hp
    /// </summary>
    public BigInteger hp
    {
        get { return m_hp; }
        private set
        {
            //减血
            if ((value - m_hp) < 0)
            {
                if (invincibility || m_IsDestroy)
                {
                    UpdateHP();
                    return;
                }
            }
            // add is taken before clamping, so healing a full body still reports a positive
            // change: m_hp 100, hpMax 100, value 105 gives add 5, m_hp stays 100, and both onCure
            // and onHp fire.
            BigInteger add = value - m_hp;
            m_hp = value;
            // Only the upper bound is enforced; hp can go below zero, e.g. 30 hit for 50 leaves
            // -20, which Hurt reads as dead.
            if (m_hp > hpMax)
            {
                m_hp = hpMax;
            }
            // A heal that lands on exactly zero hp does not count as a cure.
            if (m_hp != 0 && add > 0)
            {
                onCure.Invoke(this);
            }
            if (add != 0)
            {
                onHp.Invoke(this);
            }
            UpdateHP();
        }
    }

    /// <summary>
    /// 当前血量
    /// </summary>
    protected BigInteger m_hp = 0;

    /// <summary>
    /// 受伤
    /// </summary>
    /// <param name="attack"></param>
    /// <param name="criticalChance"></param>
    /// <param name="criticalDamage"></param>
    /// <returns></returns>
    public HurtData Hurt(BigInteger attack, float criticalChance, float criticalDamage, HurtElement element, object obj, Role role)
    {
        // The role parameter is the attacker; the element split and attacker bonuses are applied
        // in HurtData.Create before the defensive pipeline runs.
        return Hurt(HurtData.Create(true, attack, criticalChance, criticalDamage, element, obj, role));
    }

    public HurtData Treatment(BigInteger attack, float criticalChance, float criticalDamage, object obj, Role role)
    {
        // Built with hurt false, so only the healer's addCure applies and no element is set.
        return Treatment(HurtData.Create(false, attack, criticalChance, criticalDamage, null, obj, role));

    }

    public HurtData Treatment(HurtData hurtData)
    {
        //受治疗加成
        hurtData.attack = hurtData.attack.M(role.property.beCure.value+1);
        hp += hurtData.attack;
        return hurtData;
    }

    /// <summary>
    /// 受伤(二阶段)
    /// </summary>
    /// <param name="hurtData"></param>
    /// <returns></returns>
    public HurtData Hurt(HurtData hurtData)
    {
        // The source's type decides which typed reference is filled and who is credited as
        // attackRole; a source matching none leaves attackRole unset, which skips life steal
        // later.
        hurtData.sufferBody = this;
        if (hurtData.source != null)
        {
            if (hurtData.source is BaseBall)
            {
                hurtData.ball = hurtData.source as BaseBall;
                hurtData.attackRole = hurtData.ball.role;
            }

            if (hurtData.source is Buff)
            {

                hurtData.buff = hurtData.source as Buff;
                hurtData.attackRole = hurtData.buff.ownRole;
            }

            if (hurtData.source is Skill)
            {

                hurtData.skill = hurtData.source as Skill;
                hurtData.attackRole = hurtData.skill.role;
            }
        }
        // A body without a role, or a negative attack, returns the data unchanged with no events.
        if (role == null)
        {
            return hurtData;
        }
        if( hurtData.attack < 0)
        {
            return hurtData;
        }
        // A dodge ends the hit after onDodge; no shield is spent and no damage event fires.
        if(Extension.R(role.property.dodge.value))
        {
            onDodge.Invoke(hurtData);
            return hurtData;
        }

        //盾抵消攻击
        if(shield > 0)
        {
            // One shield point absorbs the whole hit, however large, and no events fire.
            shield--;
            return hurtData;
        }

        //免伤
        if (role.property.injuryFree.value != 0f)
        {
            hurtData.attack = hurtData.attack.M(1.0f - role.property.injuryFree.value);
        }

        //伤害输出
        bool crit = hurtData.crit;
        float multiple = 1;
        // A crit already set on the data is kept; otherwise it rolls against attacker chance plus
        // the target's sufferCriticalChance. On a crit the multiplier is 1 + criticalDamage +
        // sufferCriticalDamage, e.g. 0.5 and 0.2 give 1.7.
        if (crit || UnityEngine.Random.value < hurtData.criticalChance + role.property.sufferCriticalChance.value)
        {

            multiple += (hurtData.criticalDamage + role.property.sufferCriticalDamage.value);
            crit = true;
        }
        hurtData.crit = crit;
        hurtData.attack = hurtData.attack.Multiply(multiple);

        //受到伤害
        hurtData.attack = hurtData.attack.Multiply(role.property.sufferAttack.value + 1f);
        //优先抗性
        hurtData.attack = hurtData.ElementDefense(hurtData.attack, role);
        //防御
        hurtData.attack = hurtData.Defense(hurtData.attack, role);

        //格挡
        if (Extension.R(role.property.blockRate.value))
        {
            // blockRate serves both as the value tested by Extension.R and as the share removed,
            // e.g. 0.3 multiplies the hit by 0.7.
            hurtData.attack = hurtData.attack.Multiply(1.0f - role.property.blockRate.value);
        }
        //被击
        onHurt.Invoke(hurtData);
        // onHurt has already fired, so listeners also see hits reduced to zero; those stop here
        // with no life steal or hp change.
        if (hurtData.attack == 0)
        {
            return hurtData;
        }

        //吸血
        if (hurtData.attackRole != null)
        {
            //吸mp
            if (hurtData.attackRole.mpController != null)
            {

                // Life steal is a flat suckMP and suckHP per landed hit, not a share of the
                // damage; suckHP is truncated to int and goes through the attacker's main body
                // setter.
                hurtData.attackRole.mpController.mp += hurtData.attackRole.property.suckMP.value;
            }
            hurtData.attackRole.mainBody.SetHP(hurtData.attackRole.mainBody.hp + (int)hurtData.attackRole.property.suckHP.value);
        }

        //出现溢出情况
        if (hp - hurtData.attack <= 0)
        {
            // Fires before hp is lowered, while listeners still see the pre-hit hp.
            onDying.Invoke(hurtData);

        }
        // Invincibility is only consulted at this point, so an invincible body still goes through
        // dodge, shield use and onHurt, but its hp does not drop here.
        hp -= hurtData.attack;
        //没有无敌情况被击的值
        if (hurtData.attack > 0 && !invincibility)
        {
            onInjured.Invoke(hurtData);
        }

        // Damage is credited to DpsManager by attacker role id for balls, by the owning skill's id
        // for buffs, and by the skill's own id for skills.
        if (hurtData.source != null)
        {
            if (hurtData.source is Ball)
            {
                if (hurtData.ball.role)
                    DpsManager.Dps(hurtData.ball.role.id, hurtData.attack);
            }
            else if (hurtData.source is Buff)
            {
                DpsManager.Dps(hurtData.buff.skill.id, hurtData.attack);
            }

            if (hurtData.source is Skill)
            {
                DpsManager.Dps(hurtData.skill.id, hurtData.attack);
            }
        }
        // Read from hp after the setter, so an invincible body with positive hp is not marked
        // dead.
        hurtData.dead = hp <= 0;

        //完成回调
        onHurtFinish.Invoke(hurtData);
        // onHurtFinish runs before onDead and Dead, so finish listeners still see an active body.
        if (hurtData.dead)
        {
            onDead.Invoke(this);
            Dead();
        }
        return hurtData;
    }

    public Vector3 effectPoint
    {
        get
        {
            if (role == null) return Vector3.zero;
            // The parent's TransformPoint of localPosition is this object's world position, then
            // expressed in the scene root's local space; a parent transform is required.
            var point = transform.parent.TransformPoint(transform.localPosition);
            return MonoSingleton<SceneManager>.Instance.scene.transform.InverseTransformPoint(point);
        }
    }


    private void OnDestroy()
    {
        // Flagged first so DestroyHP and any later hp writes see the destroyed state.
        m_IsDestroy = true;
        DestroyHP();
    }

    //死亡回调
    public void Dead()
    {
        // Refresh reverses this: it reactivates the object, clears isDead and restores full hp.
        isDead = true;
        gameObject.SetActive(false);
        if (buffController)
        {
            buffController.Clear();
        }
        DestroyHP();
    }

    #region BuffController

    /// <summary>
    /// BuffController
    /// </summary>
    public BuffController buffController { get; private set; }

    /// <summary>
    /// 初始化
    /// </summary>
    private void InitBuff()
    {
        // RequireComponent normally supplies a BuffController; AddComponent covers the case where
        // none is found.
        buffController = gameObject.GetComponent<BuffController>();
        if (buffController == null)
        {
            buffController = gameObject.AddComponent<BuffController>();
        }
    }
    #endregion

    #region HP

    /// <summary>
    /// 血条原始宽度
    /// </summary>
    private float hpImageWidth;

    /// <summary>
    /// 是否开启
    /// </summary>
    private bool m_OpenHP;

    public Color hpColor;

    public bool openHP
    {
        get
        {
            return m_OpenHP;
        }
        set
        {
            // Turning off releases the bar to the pool; turning on creates one only if none is
            // held.
            m_OpenHP = value;
            if (!m_OpenHP)
            {
                DestroyHP();
                return;
            }
            InitHP();

        }
    }

    /// <summary>
    /// 创建
    /// </summary>
    private void InitHP()
    {
        if (m_hpImage == null)
        {
            m_hpImage = ObjectProp.Instantiate("Stage/Role/Monster/HP", MonoSingleton<SceneManager>.Instance.hpImgBox);
            m_hpImage.GetComponent<Image>().color = hpColor;
            m_hpRectTransform = m_hpImage.GetComponent<RectTransform>();
            // Original width read once per bar instance; UpdateHP scales it by the hp ratio.
            hpImageWidth = m_hpRectTransform.sizeDelta.x;
            UpdateHP();
        }
    }

    /// <summary>
    /// 血条图片对象
    /// </summary>
    private GameObject m_hpImage;

    /// <summary>
    /// 血条图片矩阵
    /// </summary>
    private RectTransform m_hpRectTransform;

    /// <summary>
    /// 血条销毁
    /// </summary>
    private void DestroyHP()
    {
        if (!m_hpImage) return;
        ObjectProp.DestroyToPools(m_hpImage.gameObject);
        // Width is restored after release so the pooled instance comes back at full width for its
        // next user.
        m_hpRectTransform.SizeDeltaX(hpImageWidth);
        m_hpImage = null;
    }

    /// <summary>
    /// 每帧更新血条
    /// </summary>
    private void LoopHP()
    {
        if (!m_hpImage) return;
        // Without a role effectPoint is zero and the bar shrinks to nothing, though it is still
        // repositioned below.
        if (effectPoint == Vector3.zero)
        {
            m_hpRectTransform.SizeDeltaX(0);
        }
        //获取骨骼点
        var abs = transform.parent.TransformPoint(transform.localPosition + new Vector3(0, spriteRenderer != null ? spriteRenderer.size.y / 2 : 0, 0));
        //相交
        var set = MonoSingleton<SceneManager>.Instance.hpBox.transform.InverseTransformPoint(abs);
        // Anchors the bar at the top edge of the sprite, half its height above the body, converted
        // into hpBox's local space with z flattened to 0.
        m_hpImage.transform.localPosition = new Vector3(set.x, set.y, 0);
    }


    /// <summary>
    /// 更新UI
    /// </summary>
    private void UpdateHP()
    {
        if (!m_hpImage) return;
        var ratio = m_hp.Ratio(hpMax);
        // A full body shows no bar; otherwise width is the ratio times the original width, e.g. 50
        // of 200 hp gives a quarter width.
        if (ratio >= 1)
        {
            m_hpRectTransform.SizeDeltaX(0);
        }
        else
        {
            m_hpRectTransform.SizeDeltaX(ratio * hpImageWidth);
        }
        LoopHP();
    }
    #endregion
}
