/*
 * On use, spawns effectObj into the scene's effect box at the origin, scaled six times, and starts
 * a coroutine on the SceneManager instance rather than on this skill. After 3.5 seconds the
 * coroutine attaches a GameProp to the effect. That GameProp hurts every body in bodyList on each
 * HitInterval tick until ContinueTime runs out. Destroying the effect invokes onEnd, and each hit
 * also calls ExplosionHurt for subclasses.
 */
using System.Collections;
using System.Numerics;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;

public class ExplosionSkill : BallSkill
{
    protected string effectObj;
    /// <summary>
    /// Read on every tick, so the damage follows the role's attack at that moment multiplied by
    /// K("AttackRate").
    /// </summary>
    protected BigInteger m_ContinueAttack { get => BigIntegerUtils.Multiply(role.property.attack.bigValue, K("AttackRate").value); }
    protected float m_ContinueCriticalChance { get => role.property.criticalChance.value; }
    protected float m_ContinueCriticalDamage { get => role.property.criticalDamage.value; }
    GameObject effect;
    protected override void UseHandle()
    {
        base.UseHandle();
        
        // The coroutine starts before effect is assigned below; this works because the coroutine
        // waits 3.5 seconds before it first touches effect.
        MonoSingleton<SceneManager>.Instance.StartCoroutine(StartExplosion());

        effect = ObjectProp.Instantiate(effectObj, MonoSingleton<SceneManager>.Instance.effectBox, "");
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localScale = new Vector3(6, 6, 6);
    }
    IEnumerator StartExplosion()
    {
        yield return new WaitForSeconds(3.5f);
        GameProp effectProp = effect.AddComponent<GameProp>();
        effect.transform.localPosition = Vector3.zero;
        // Ties the skill's end to the effect's lifetime, not to the skill component.
        effectProp.onDestroy.AddListener(value => onEnd.Invoke());
        effectProp.onTimeFrame.AddListener(OnTimeFrameHandle);
        effectProp.StartContinueTime(K("ContinueTime").value);
        effectProp.StartTimeHande(K("HitInterval").value);
    }

    private void OnTimeFrameHandle(GameProp prop)
    {
        // bodyList is read once per tick; a null list skips the whole tick.
        var list = bodyList;
        if (list == null)
            return;
        foreach (Body body in list)
        {
            body.Hurt(
                HurtData.Create( true, m_ContinueAttack, m_ContinueCriticalChance, 
                m_ContinueCriticalDamage, hurtElement,this,role ));

            // Called after each body's Hurt, once per body per tick.
            ExplosionHurt(body);
        }
    }
    protected virtual void ExplosionHurt(Body body) { }
}
