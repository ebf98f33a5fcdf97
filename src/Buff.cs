/*
 * Models one buff that a skill places on a role or body, owning a list of BuffEffect objects that
 * it ticks every frame and tears down together. Callers build it from a Skill, set sufferRole or
 * sufferBody and effectObject, add effects through the Set methods or SetProperty, then call Init,
 * which binds each effect to this buff and spawns the attached visual. Update then runs once per
 * frame, and Destroy removes every effect and the visual and can fire onEnd. Damage from
 * HurtBuffEffect children is relayed through onHurt.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using System.Numerics;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

public class Buff
{

    public class BuffEvent : UnityEvent { }
    public BuffController buffController;
    public Role ownRole;
    /// <summary>
    /// Must be set before Init whenever effectObject is non-empty or effects change properties,
    /// since both dereference it without a null check.
    /// </summary>
    public Role sufferRole;
    /// <summary>
    /// Read by BuffEffect.limit only when sufferRole is not set.
    /// </summary>
    public Body sufferBody;
    public string id;
    /** 技能 **/
    public Skill skill;
    /** 附带效果 **/
    private BuffEffect buffEffect;
    /** 效果列表 **/
    private List<BuffEffect> effectList;
    /** 特效对象 **/
    public string effectObject;
    /** 特效 **/
    private GameObject effect;
    /** 死亡 **/
    public bool isDestroy;

    /// <summary>
    /// Fires whenever an attached HurtBuffEffect deals damage, relayed by AddEffect.
    /// </summary>
    public BuffEvent onHurt { get; set; } = new BuffEvent();
    /** 结束事件 **/
    public BuffEvent onEnd { get; set; } = new BuffEvent();

    /// <summary>
    /// 持续时间
    /// </summary>
    public float durationTime { get; private set; } = 9999;
    /// <summary>
    /// 剩余时间
    /// </summary>
    public float currentTime { get; private set; }

    /// <summary>
    /// Starts currentTime at the full duration and joins skill.uniqueID and skill.id with an
    /// underscore, e.g. uniqueID 3 and id 1001 give 3_1001.
    /// </summary>
    public Buff(Skill skill, float dtime = 9999)
    {
        durationTime = dtime;
        currentTime = durationTime;
        ownRole = skill.role;
        this.skill = skill;
        effectList = new List<BuffEffect>();
        id = skill.uniqueID + "_" + skill.id;
    }

    /// <summary>
    /// Maps an effect type to its label wrapped in a rich-text color tag; any other value gives an
    /// empty string.
    /// </summary>
    public static string E(BuffEffectType value)
    {
        switch (value)
        {
            case BuffEffectType.Burning:
                return "<color=#FF0E00>燃烧</color>";
            case BuffEffectType.Stun:
                return "<color=#9A8B00>眩晕</color>";
            case BuffEffectType.Frost:
                return "<color=#003EFF>冰霜</color>";
            case BuffEffectType.Froze:
                return "<color=#2300FF>冰冻</color>";
            case BuffEffectType.Palsy:
                return "<color=#9C00FF>麻痹</color>";
            case BuffEffectType.Repel:
                return "<color=#FF7E00>击退</color>";
            case BuffEffectType.Recovery:
                return "<color=#2CE049>恢复</color>";
            case BuffEffectType.Shield:
                return "<color=#9A5800>免伤</color>";
            default:
                return "";
        }
    }

    public void Reset()
    {
        currentTime = durationTime;
    }

    public void Update()
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            effectList[i].Update();
        }
        // Only a duration of exactly int.MaxValue is exempt from counting down, so the default
        // 9999 still ticks; nothing here ends the buff at zero, so whoever drives Update must
        // check currentTime.
        if (durationTime != int.MaxValue) currentTime -= Time.deltaTime;
    }

    /// <summary>
    /// Effects must be added before this call, because each is bound to this buff and applies its
    /// property modifiers here; effects added later are never initialized by Buff.
    /// </summary>
    public void Init()
    {
        foreach (var effect in effectList)
        {
            effect.Init(this);
        }
        CreateEffect();
    }

    private void CreateEffect()
    {
        if (effectObject != "" && effectObject != null)
        {
            // Spawns the visual as a child of the suffering role, then zeroes its offset, using
            // anchoredPosition3D when the prefab carries a RectTransform.
            effect = ObjectProp.Instantiate(effectObject, Vector3.zero, Quaternion.identity, sufferRole.transform,"");
            var r = effect.transform.GetComponent<RectTransform>();
            if (r)
            {
                r.anchoredPosition3D = Vector3.zero;
            }
            else
            {
                effect.transform.localPosition = Vector3.zero;

            }
            // Divides the effect's scale by the role's local scale so parenting does not stretch
            // it, e.g. scale 1 under a role scaled 2 becomes 0.5; a zero axis would divide by
            // zero, so the effect is collapsed instead.
            if (sufferRole.transform.localScale.x != 0 && sufferRole.transform.localScale.y != 0 && sufferRole.transform.localScale.z != 0)
            {
                effect.transform.localScale = new Vector3(effect.transform.localScale.x / sufferRole.transform.localScale.x, effect.transform.localScale.y / sufferRole.transform.localScale.y, effect.transform.localScale.z / sufferRole.transform.localScale.z);
            }
            else
            {
                effect.transform.localScale = Vector3.zero;
            }
        }
    }

    private void DestroyEffect()
    {
        if (effect != null)
        {
            UnityEngine.Object.Destroy(effect);
        }
    }

    /// <summary>
    /// Stores an ad-hoc modifier on one lazily created plain BuffEffect, added with only false so
    /// the one-per-type rule never rejects it; values reach the role only when that effect is
    /// initialized, so call this before Init.
    /// </summary>
    public void SetProperty(string str, float value, bool rate = false)
    {
        if (buffEffect == null)
        {
            buffEffect = new BuffEffect();
            AddEffect(buffEffect, false);
        }
        buffEffect.SetProperty(str, value, rate);
    }

    public float GetProperty(string str, bool rate = false)
    {
        if (buffEffect != null)
        {
            return buffEffect.GetProperty(str, rate);
        }

        return 0;
    }

    // 死亡
    public void SetDying()
    {
        AddEffect(new DyingBuffEffect());
    }

    // 禁锢
    public void SetSuspended()
    {
        AddEffect(new SuspendedBuffEffect(), true);
    }

    /// <summary>
    /// Set methods that take an amount return early on zero, and each Set method from here on uses
    /// AddEffect's default one-per-type rule, so a second effect of the same class on this buff is
    /// ignored.
    /// </summary>
    public void SetBurning(BigInteger attack, float interval = 0.5f)
    {
        if (attack == 0) return;
        AddEffect(new BurningBuffEffect(attack, interval));
    }

    public void SetStun()
    {
        AddEffect(new StunBuffEffect());
    }

    //冰霜
    public void SetFrost(float value = -0.5f)
    {
        if (value == 0) return;
        AddEffect(new FrostBuffEffect(value));
    }

    //冰冻
    public void SetFrozen()
    {
        AddEffect(new FrozenBuffEffect());
    }

    //麻痹
    public void SetPalsy()
    {
        AddEffect(new PalsyBuffEffect());
    }

    //无敌
    public void SetInvincibility()
    {
        AddEffect(new InvincibilityBuffEffect());
    }

    //加速
    public void SetQuicken(float value)
    {
        if (value == 0) return;
        AddEffect(new QuickenBuffEffect(value));
    }

    //火焰防御
    public void SetFireResistance(float value)
    {
        if (value == 0) return;
        AddEffect(new FireResistanceBuffEffect(value));
    }
    //冰霜防御
    public void SetIceResistance(float value)
    {
        if (value == 0) return;
        AddEffect(new IceResistanceBuffEffect(value));
    }
    //雷霆防御
    public void SetThunderResistance(float value)
    {
        if (value == 0) return;
        AddEffect(new ThunderResistanceBuffEffect(value));
    }
    //物理防御
    public void SetPhysicalResistance(float value)
    {
        if (value == 0) return;
        AddEffect(new PhysicalResistanceBuffEffect(value));
    }
    //防御
    public void SetDefense(float value)
    {
        if (value == 0) return;
        AddEffect(new DefenseBuffEffect(value));
    }
    //攻击
    public void SetAttack(float value)
    {
        if (value == 0) return;
        AddEffect(new AttackBuffEffect(value));
    }
    //击退
    public void SetRepel(float value = 2)
    {
        if (value == 0) return;
        AddEffect(new RepelBuffEffect(value));
    }

    public void SetAttackSpeed(float value = 1)
    {
        if (value == 0) return;
        AddEffect(new AttackSpeedBuffEffect(value));
    }

    //回复
    public void SetRecovery(BigInteger attack, float interval = 0.5f)
    {
        if (attack == 0) return;
        AddEffect(new RecoveryBuffEffect(attack, interval));
    }

    //免伤
    public void SetInjuryFree(float value)
    {
        if (value == 0) return;
        AddEffect(new InjuryFreeBuffEffect(value));
    }

    //闪避
    public void SetMiss(float value)
    {
        if (value == 0) return;
        AddEffect(new MissBuffEffect(value));
    }
    //护盾
    public void SetShield(BigInteger value)
    {
        if (value == 0) return;
        AddEffect(new ShieldBuffEffect(value));
    }

    /// <summary>
    /// Matches the exact runtime type only, so subclasses of the requested type are not found;
    /// returns the first match or null.
    /// </summary>
    public BuffEffect GetEffect(System.Type type)
    {
        foreach (var effect in effectList)
        {
            if (effect.GetType() == type)
            {
                return effect;
            }
        }
        return null;
    }

    private bool HasEffect(System.Type type)
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            if (effectList[i].GetType() == type)
            {
                return true;
            }
        }

        return false;
    }

    public void Destroy(bool invoke = true)
    {
        // The i-- and i++ cancel out, so i stays 0: each pass takes the head off the list before
        // destroying it, and the loop ends once the list is empty.
        for (int i = 0; i < effectList.Count; i--, i++)
        {
            BuffEffect effect = effectList[i];
            effectList.RemoveAt(i);
            effect.Destroy();
        }
        isDestroy = true;
        DestroyEffect();
        // Pass invoke as false to tear the buff down without firing onEnd.
        if (invoke)
        {
            onEnd.Invoke();
        }
    }

    public void AddEffect(BuffEffect effect, bool only = true)
    {
        // Skips the effect when only is true and one of exactly the same class is already present.
        if (only && HasEffect(effect.GetType())) return;
        effectList.Add(effect);
        // Forwards the effect's own hurt event to this buff's onHurt; the listener is attached
        // even before Init.
        if (effect is HurtBuffEffect)
        {
            (effect as HurtBuffEffect).onHurt.AddListener(() => { onHurt.Invoke(); });
        }
    }

    /// <summary>
    /// Builds a fresh buff from the same skill only; duration, effects, effectObject and targets
    /// are not copied.
    /// </summary>
    public Buff Clone()
    {
        return new Buff(skill);
    }


    public static bool HasBuffEffect(Role role, System.Type type)
    {
        if (role.buffController.HasBuffEffect(type))
        {
            return true;
        }
        foreach (var body in role.bodyList)
        {
            if (body.buffController.HasBuffEffect(type))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Collects matches from the role's controller, then from each body in bodyList order; returns
    /// an empty list, not null, when nothing matches.
    /// </summary>
    public static List<BuffEffect> GetBuffEffect(Role role, System.Type type)
    {
        List<BuffEffect> list = new List<BuffEffect>();
        list.AddRange(role.buffController.GetBuffEffect(type));
        foreach (var body in role.bodyList)
        {
            list.AddRange(body.buffController.GetBuffEffect(type));
        }


        return list;
    }
}

/// <summary>
/// Plain holder for a buff's values and references; hp and mp use RatioData and attack is a
/// BigInteger.
/// </summary>
public class BuffData
{
    /** 金币获得 **/
    public float gainGold = 0;
    public float dodge = 0;
    public BigInteger attack = 0;
    public float attackRate = 0;
    public float attackSpeed = 0;
    public float moveSpeed = 0;
    public RatioData hp = new RatioData();
    public RatioData mp = new RatioData();
    public int ballLife = 0;
    public float bounciness = 0;
    public float criticalChance = 0;
    public float criticalDamage = 0;
    public float sufferAttack = 0;
    public float durationTime = 0;
    public float intervalTime = 0;
    public float currentTime = 0;
    public Role ownRole;
    public string effectObject;
    public GameObject effect;
    public string id;
}
