/*
 * Base for effects that hurt the suffering role on a timer, calling its main body's Hurt with
 * attack and the subclass's hurtElement, then raising onHurt, which Buff forwards.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Numerics;
/// <summary>
/// 扣血
/// </summary>
public class HurtBuffEffect : BuffEffect
{
    /** 伤害元素 **/
    public HurtElement hurtElement;
    /** 间隔时间（0为1次性） **/
    public float intervalTime;
    public BigInteger attack;
    /** 事件 **/
    public HurtBuffEffectEvent onHurt { get; set; } = new HurtBuffEffectEvent();
    public class HurtBuffEffectEvent : UnityEvent { }

    protected float currentTime;
    public HurtBuffEffect(BigInteger attack, float interval = 0.5f)
    {
        this.attack = attack;
        intervalTime = interval;

    }

    public override void Update()
    {
        // With intervalTime 0, Update never deals damage.
        if (intervalTime != 0)
        {
            currentTime += Time.deltaTime;
            if (currentTime >= intervalTime)
            {
                // Resetting to 0 drops the overshoot: with 0.5s intervals and 0.3s frames, hits
                // land at 0.6 and 1.2.
                currentTime = 0;
                HurtBuffHandle();
            }
        }
    }

    protected virtual void HurtBuffHandle()
    {
        buff.sufferRole.mainBody.Hurt(attack, 0, 0, hurtElement, buff, buff.ownRole);
        onHurt.Invoke();
    }
}
