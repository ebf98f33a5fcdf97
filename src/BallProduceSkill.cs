/*
 * Spawns a timed area effect at a point and, at each hit interval, damages every monster collider
 * within a circle around it. EffectTrigger creates the effect, scales it by K("Radius").value and
 * attaches a GameProp whose timer drives OnTimeFrameHandle and whose destroy event drives
 * EffectDeadHandle. Tick damage is read from the owning role's current attack and critical stats,
 * so buffs applied mid-effect take hold on the next tick.
 */
using BigInteger = System.Numerics.BigInteger;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// <para>接触到圆形巨雷的怪物，收到伤害为AttackRate。</para>
/// </summary>
public class BallProduceSkill : BallSkill
{
    protected string effectObj;
    /// <summary>
    /// One entry per live effect, keyed by its prop; it is added when the effect spawns and removed
    /// when that prop is destroyed.
    /// </summary>
    Dictionary<GameProp, List<Part>> dictionary;
    /// <summary>
    /// Holds only the most recently spawned effect; earlier effects are still reached through their
    /// own prop events.
    /// </summary>
    GameObject effect;

    public BallProduceSkill()
    {
        effectObj = Effect.ThunderCircle1;
        dictionary = new Dictionary<GameProp, List<Part>>();
    }

    /// <summary>
    /// 在指定位置生成特效
    /// </summary>
    /// <param name="v">位置</param>
    protected void EffectTrigger(Vector3 v)
    {
        effect = ObjectProp.Instantiate(effectObj, MonoSingleton<SceneManager>.Instance.effectBox);
        var prop = effect.AddComponent<GameProp>();
        effect.transform.localPosition = v;
        effect.transform.localScale = new Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
        prop.onDestroy.AddListener(EffectDeadHandle);
        prop.onTimeFrame.AddListener(OnTimeFrameHandle);
        prop.StartContinueTime(K("ContinueTime").value);
        prop.StartTimeHande(K("HitInterval").value);
        // Each call adds a freshly created component, so the key is new and Add does not collide.
        dictionary.Add(prop, new List<Part>());
    }

    protected BigInteger m_ContinueAttack
    {
        get
        {
            return BigIntegerUtils.Multiply(role.property.attack.bigValue, K("AttackRate").value);
        }
    }

    protected float m_ContinueCriticalChance
    {
        get
        {
            return role.property.criticalChance.value;
        }
    }

    protected float m_ContinueCriticalDamage
    {
        get
        {
            return role.property.criticalDamage.value;
        }
    }

    private void OnTimeFrameHandle(GameProp prop)
    {
        // The query radius is six times K("Radius").value, while the visual scale is that value
        // itself; the mask keeps only the bit for the Monster layer.
        var cs = Physics2D.OverlapCircleAll(prop.transform.position, 6 * K("Radius").value, 1 << LayerMask.NameToLayer("Monster"));
        foreach (var item in cs)
        {
            if (item != null)
            {
                Body body = item.GetComponent<Body>();
                if (body != null)
                {
                    Hurt(body, m_ContinueAttack, m_ContinueCriticalChance, m_ContinueCriticalDamage, hurtElement);
                    OnTimeFrameHurt(body);
                }
            }
        }
    }
    /// <summary>
    /// Subclass hook run after each body has taken its tick damage.
    /// </summary>
    protected virtual void OnTimeFrameHurt(Body body)
    {
    }

    private void EffectDeadHandle(GameProp prop)
    {
        // Detaching every listener stops a destroyed prop from calling back into this skill.
        prop.onTriggerEnter.RemoveAllListeners();
        prop.onTriggerExit.RemoveAllListeners();
        prop.onDestroy.RemoveAllListeners();
        prop.onTimeFrame.RemoveAllListeners();
        dictionary.Remove(prop);
    }
}
