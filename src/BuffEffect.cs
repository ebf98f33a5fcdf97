/*
 * Base class for one effect inside a Buff: subclasses fill property modifiers, limits and visuals
 * in Init, and this class applies the modifiers to the suffering role's property object by
 * reflection and reverses them on Destroy. Init(Buff) must run first, since every other member
 * reaches the role through buff.
 */
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;


public class BuffEffect
{
    /// <summary>
    /// 附带的buff
    /// </summary>
    public Buff buff;
    /// <summary>
    /// 特效对象
    /// </summary>
    private GameObject effectCreate = null;
    /// <summary>
    /// 是否已销毁
    /// </summary>
    public bool isDestroy = false;

    /// <summary>
    /// Prefers the suffering role and falls back to the body; null when neither is set.
    /// </summary>
    protected ILimit limit
    {
        get
        {
            if (buff.sufferRole)
            {
                return buff.sufferRole;
            }

            if (buff.sufferBody)
            {
                return buff.sufferBody;
            }

            return null;
        }
    }

    public void Init(Buff buff)
    {
        this.buff = buff;
        isDestroy = false;
        // Subclass Init runs before RefreshPropertyHandle so the modifiers it sets are the ones
        // applied.
        Init();
        RefreshPropertyHandle(true);
    }

    protected void CreateEffect(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            effectCreate = Effect.CreateEffect(url, buff.sufferRole.gameObject);
        }
    }

    private void DestroyEffect()
    {
        if (effectCreate != null)
        {
            UnityEngine.Object.Destroy(effectCreate);
        }

    }

    public virtual void Init()
    {

    }

    public virtual void Update()
    {

    }

    /// <summary>
    /// Overrides must call base.Destroy so the visual and property modifiers are removed.
    /// </summary>
    public virtual void Destroy()
    {
        isDestroy = true;
        DestroyEffect();
        RefreshPropertyHandle(false);
    }

    /// <summary>
    /// Keys join the rate flag and field name, e.g. rate true and attack give True^attack; setting
    /// an existing key overwrites its value.
    /// </summary>
    public Dictionary<string, float> propertys = new Dictionary<string, float>();
    /// <summary>
    /// Records applied keys, so each modifier is added at most once and only applied ones are
    /// subtracted.
    /// </summary>
    private List<string> addPropertys = new List<string>();
    public void SetProperty(string str, float value, bool rate = false)
    {
        if (propertys.ContainsKey(string.Format("{0}^{1}", rate, str)))
        {
            propertys[string.Format("{0}^{1}", rate, str)] = value;
        }
        else
        {
            propertys.Add(string.Format("{0}^{1}", rate, str), value);
        }
    }

    public float GetProperty(string str, bool rate = false)
    {
        if (propertys.ContainsKey(string.Format("{0}^{1}", rate, str)))
        {
            return propertys[string.Format("{0}^{1}", rate, str)];
        }

        return 0;
    }


    private void AddProperty(string str, float value, bool rate = false)
    {
        // Finds the named public field on the property object and calls its Change with source
        // "buff", adding when the last argument is true.
        if (!addPropertys.Contains(string.Format("{0}^{1}", rate, str)))
        {
            addPropertys.Add(string.Format("{0}^{1}", rate, str));
            (typeRole.GetField(str).GetValue(buff.sufferRole.property) as PropertyVO).Change("buff", value, rate, true);
        }
    }

    private void SubProperty(string str, float value, bool rate = false)
    {
        if (addPropertys.Contains(string.Format("{0}^{1}", rate, str)))
        {
            addPropertys.Remove(string.Format("{0}^{1}", rate, str));
            (typeRole.GetField(str).GetValue(buff.sufferRole.property) as PropertyVO).Change("buff", value, rate, false);
        }

    }

    /// <summary>
    /// Runtime type of the property object, so fields declared on a subclass such as PlayerProperty
    /// are found too.
    /// </summary>
    public System.Type typeRole { get { return buff.sufferRole.property.GetType(); } }


    protected void RefreshPropertyHandle(bool add)
    {
        foreach (KeyValuePair<string, float> kvp in propertys)
        {
            var fieldName = kvp.Key.Split('^')[1];
            // The flag half of the key was formatted as True or False, so comparing with "True"
            // recovers it.
            var rate = kvp.Key.Split('^')[0] == "True";
            if (typeRole.GetField(fieldName) == null)
            {
                // An unknown field name is logged but still passed on.
                Debug.LogError(fieldName);
            }
            if (add)
            {
                AddProperty(fieldName, kvp.Value, rate);
            }
            else
            {
                SubProperty(fieldName, kvp.Value, rate);
            }
        }


    }
}
