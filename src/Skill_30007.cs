/*
 * A grade-3 ball skill that, when a ball is shot, spawns a fire-spray object under the role that
 * deals repeated damage to monster parts inside its trigger. Each spawned GameProp has its own
 * part list in dictionary. Trigger enter and exit add and remove parts, each time frame damages
 * every listed part, and destruction unhooks the listeners and drops the entry. The enter and exit
 * handlers index dictionary[prop] directly, so the entry added in UseHandle must exist before any
 * trigger event arrives.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class Skill_30007 : BallSkill
{
    Dictionary<GameProp, List<Part>> dictionary = new Dictionary<GameProp, List<Part>>();
    public static string Name { get { return "火焰吐息"; } }
    public override string valueTips
    {
        get
        {
            return "向下喷射火焰,每" + S(K("HitInterval").value) + "秒造成" + S(K("AttackAdd").value.P()) + "攻击伤害,持续" + S(K("ContinueTime").value) + "秒。冷却:" + S(K(K_Cooldown).value) + "秒";
        }
    }
    public override int grade { get { return 3; } }
    protected override void PropertyHandle()
    {
        K("ContinueTime").baseValue = 1;
        K("HitInterval").baseValue = 0.2f;
        // Level 1 deals 0.2 of attack per tick, with ticks scheduled every HitInterval (0.2 s).
        K("AttackAdd").baseValue = level * 0.2f;
        K("Radius").baseValue = 1;
        K(K_BallShootPR).baseValue = 0.1f;
        K(K_Cooldown).baseValue = 6;
    }
    protected override void BallShoot(BaseBall ball)
    {
        Use();
    }
    protected override void UseHandle()
    {
        GameObject gameObject = ObjectProp.Instantiate("Effect/Skill/SprayFire/SprayFire", role.transform);
        GameProp prop = gameObject.AddComponent<GameProp>();
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localEulerAngles = Vector3.zero;
        // Dividing by the role's scale cancels the parent scale, so the world size matches Radius.
        // Y starts at 0 and is tweened up over 0.3 seconds.
        gameObject.transform.localScale = new Vector3(K("Radius").value / role.transform.localScale.x, 0, K("Radius").value / role.transform.localScale.z);
        gameObject.transform.DOScaleY(K("Radius").value / role.transform.localScale.y, 0.3f);
        prop.onTriggerEnter.AddListener(OnTriggerMonsterEnter);
        prop.onTriggerExit.AddListener(OnTriggerMonsterExit);
        prop.onDestroy.AddListener(EffectDeadHandle);
        prop.onTimeFrame.AddListener(OnTimeFrameHandle);
        prop.StartContinueTime(K("ContinueTime").value);
        prop.StartTimeHande(K("HitInterval").value);
        dictionary.Add(prop, new List<Part>());
    }
    /// <summary>
    /// This is evaluated on every tick, so changes to the role's attack during the spray affect
    /// later hits.
    /// </summary>
    protected System.Numerics.BigInteger m_ContinueAttack
    {
        get
        {
            return role.property.attack.bigValue.Multiply(K("AttackAdd").value);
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
        List<Part> list;
        if (dictionary.TryGetValue(prop, out list))
        {
            for (int i = 0; i < list.Count; i++)
            {
                var item = list[i];
                // Crit chance and crit damage also come from the role's current values at tick
                // time.
                var hurtData = Hurt(item.body, m_ContinueAttack, m_ContinueCriticalChance, m_ContinueCriticalDamage);
                if (hurtData.dead)
                {
                    // A body killed by a tick gives its role a 3-second buff that lowers
                    // AttackRate by 0.3, and its part leaves the list.
                    Buff buff = new Buff(this, 3);
                    buff.id = uniqueID + id;
                    buff.SetProperty("AttackRate", -0.3f, false);
                    item.body.role.buffController.AddBuff(buff);
                    list.Remove(item);
                    // After the removal the next item shifts into index i, and i-- makes the loop
                    // visit it instead of skipping it.
                    i--;
                }
            }
        }
    }
    private void EffectDeadHandle(GameProp prop)
    {
        prop.onTriggerEnter.RemoveAllListeners();
        prop.onTriggerExit.RemoveAllListeners();
        prop.onDestroy.RemoveAllListeners();
        // Dropping the entry releases this prop's part list.
        dictionary.Remove(prop);
    }
    private void OnTriggerMonsterEnter(GameProp prop, Collider2D collider)
    {
        Part part = collider.GetComponent<Part>();
        // Part is a Unity object, so the bool test also fails for destroyed components; only parts
        // on an attackable layer are tracked.
        if (part && IsAttackLayer(part.gameObject))
        {
            dictionary[prop].Add(part);
        }
    }
    private void OnTriggerMonsterExit(GameProp prop, Collider2D collider)
    {
        Part part = collider.GetComponent<Part>();
        if (part && IsAttackLayer(part.gameObject))
        {
            // Remove does nothing if the part already left the list after a kill.
            dictionary[prop].Remove(part);
        }
    }
}
