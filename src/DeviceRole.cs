/*
 * Tracks a level and BigInteger experience, firing onExpChange whenever exp is assigned and
 * onLevelChange on each level-up in AddExp. Subclasses set the per-level requirement by overriding
 * GetNeedExp, and needExp, expRate and cumulationExp all read it.
 */
using UnityEngine.Events;
using System.Numerics;
using UnityEngine;


/// <summary>
/// 带有等级经验的对象
/// </summary>
public class DeviceRole : IExperience {

    /// <summary>
    /// AddExp writes this directly when it resets exp after a level-up, so that reset raises no
    /// onExpChange.
    /// </summary>
    private BigInteger m_Exp = new BigInteger(0);

    public DeviceRoleEvent onExpChange { get; set; } = new DeviceRoleEvent();

    public DeviceRoleEvent onLevelChange { get; set; } = new DeviceRoleEvent();

    public virtual int level { get; set; }

    /// <summary>
    /// 升级需要的经验
    /// </summary>
    public virtual BigInteger GetNeedExp(int value) {
        return value;
    }
    public BigInteger needExp {
        get {
            return GetNeedExp(this.level);
        }
        set {

        }
    }

    /// <summary>
    /// 经验占比
    /// </summary>
    public float expRate {
        get {
            return (float)BigIntegerUtils.Ratio(exp, this.GetNeedExp(this.level));
        }
    }

    /// <summary>
    /// 累计经验
    /// </summary>
    public BigInteger cumulationExp {
        get {
            BigInteger temp = 0;
            // Adds the requirement of every finished level from 0 to level-1. With the base
            // GetNeedExp at level 3 and exp 2 the total is 0+1+2+2 = 5.
            for (int i = 0; i < this.level; i++) {
                temp += this.GetNeedExp(i);
            }
            temp += this.exp;
            return temp;
        }
    }

    /// <summary>
    /// 提供经验
    /// </summary>
    public BigInteger provideExp {
        get {
            return this.cumulationExp;
        }
        set {

        }
    }

    /// <summary>
    /// 升级经验
    /// </summary>
    public BigInteger exp {
        get {
            return m_Exp;
        }
        set {
            m_Exp = value;
            this.onExpChange.Invoke();
        }
    }

    /// <summary>
    /// 增加经验
    /// </summary>
    public virtual void AddExp(BigInteger value) {

        // Level is capped at 100. At or above the cap the gain is dropped and level is forced back
        // to 100.
        if (level >= 100) {
            level = 100;
            return;
        }

        exp += value;

        // The leftover is passed on by recursion, so one large gain can raise several levels. With
        // the base curve, level 2, exp 1 and a gain of 4 ends at level 4 with exp 0.
        if (exp >= needExp) {
            BigInteger temp = exp - needExp;
            level += 1;
            this.onLevelChange.Invoke();
            m_Exp = 0;
            this.AddExp(temp);
        }
    }

    public class DeviceRoleEvent : UnityEvent {

    }
}
