/*
 * Heals periodically: every intervalTime seconds, the suffering role's main body receives
 * Treatment of attack, passing the buff and its ownRole, and then onHurt fires. An intervalTime of
 * 0 turns ticking off.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;

public class TreatmentBuffEffect : BuffEffect
{
    public HurtElement hurtElement;

    public HurtBuffEffectEvent onHurt { get; set; } = new HurtBuffEffectEvent();

    public float intervalTime;

    public BigInteger attack;

    protected float currentTime;

    public TreatmentBuffEffect(BigInteger attack, float interval = 0.5f)
    {
        this.attack = attack;
        intervalTime = interval;
    }

    public override void Update()
    {
        if (intervalTime != 0)
        {
            currentTime += Time.deltaTime;
            if (currentTime >= intervalTime)
            {
                // Resetting to 0 drops the overshoot: with an interval of 0.5 and 0.6 s elapsed,
                // the next heal still needs a full 0.5 s.
                currentTime = 0;
                TreatmentBuffHandle();
            }
        }
    }

    protected virtual void TreatmentBuffHandle()
    {
        buff.sufferRole.mainBody.Treatment(attack, 0, 0, buff, buff.ownRole);
        onHurt.Invoke();
    }

    public class HurtBuffEffectEvent : UnityEvent
    {
    }
}
