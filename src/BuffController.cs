/*
 * Keeps the active buffs on one role, ticks them each frame and retires them when their time runs
 * out. AddBuff wires each new buff to this controller, its role and body, merges repeats by id,
 * and relays the buff's own end and hurt events through onEnd and onHurt. Lookups and removals
 * scan the list in order and act on the first match only.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class BuffController : BaseController
{
    public class BuffControllerEvent : UnityEvent<Buff>
    {
    }
    public BuffControllerEvent onEnd
    {
        get;
        set;
    } = new BuffControllerEvent();
    public BuffControllerEvent onHurt
    {
        get;
        set;
    } = new BuffControllerEvent();

    public List<Buff> buffList = new List<Buff>();

    public void AddBuff(Buff value)
    {
        // A buff is dropped without effect when no Role can be found or the role is already dead.
        if (role == null)
        {
            return;
        }
        if (role.isDead)
        {
            return;
        }
        Buff buffTemp = value;
        buffTemp.buffController = this;
        buffTemp.sufferRole = role;
        buffTemp.sufferBody = body;
        using (List<Buff>.Enumerator enumerator = buffList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Buff buff = enumerator.Current;
                // Only a non-empty id merges: a repeat resets the buff already in the list, and
                // the new instance is neither added nor initialised. Buffs with an empty or null
                // id stack as separate entries.
                if (buff.id == buffTemp.id && buff.id != "" && buff.id != null)
                {
                    buff.Reset();
                    return;
                }
            }
        }
        buffList.Add(buffTemp);
        // The relays are attached before Init, so an event the buff raises during Init already
        // reaches this controller's listeners.
        buffTemp.onEnd.AddListener(delegate
        {
            onEnd.Invoke(buffTemp);
        });
        buffTemp.onHurt.AddListener(delegate
        {
            onHurt.Invoke(buffTemp);
        });
        buffTemp.Init();
    }

    public bool HasBuffEffect(Type type)
    {
        foreach (Buff buff in buffList)
        {
            if (buff.GetEffect(type) != null)
            {
                return true;
            }
        }
        return false;
    }

    public List<BuffEffect> GetBuffEffect(Type type)
    {
        List<BuffEffect> list = new List<BuffEffect>();
        foreach (Buff buff in buffList)
        {
            BuffEffect effect = buff.GetEffect(type);
            if (effect != null)
            {
                list.Add(effect);
            }
        }
        return list;
    }

    public Buff GetBuff(string id)
    {
        using (List<Buff>.Enumerator enumerator = buffList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Buff buff = enumerator.Current;
                if (buff.id == id)
                {
                    return buff;
                }
            }
        }
        return null;
    }

    public bool HasBuff(string id)
    {
        using (List<Buff>.Enumerator enumerator = buffList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Buff buff = enumerator.Current;
                if (buff.id == id)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public void RemoveBuff(string id)
    {
        using (List<Buff>.Enumerator enumerator = buffList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Buff buff = enumerator.Current;
                if (buff.id == id)
                {
                    RemoveBuff(buff);
                    return;
                }
            }
        }
    }
    public void RemoveBuff(Buff buff)
    {
        // Destroy runs before the buff leaves the list, and onEnd fires last. RemoveBuff(id) and
        // RemoveBuff(skill) return right after calling this, so they stop iterating once the list
        // has changed.
        buff.Destroy(true);
        buffList.Remove(buff);
        onEnd.Invoke(buff);
    }
    public void RemoveBuff(Skill skill)
    {
        using (List<Buff>.Enumerator enumerator = buffList.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Buff buff = enumerator.Current;
                if (buff.skill == skill)
                {
                    RemoveBuff(buff);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// Reset and Clear differ only in the flag passed to Destroy (false here, true in Clear);
    /// neither fires onEnd, and both swap in a fresh list.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < buffList.Count; i++)
        {
            buffList[i].Destroy(false);
        }
        buffList = new List<Buff>();
    }
    public void Clear()
    {
        for (int i = 0; i < buffList.Count; i++)
        {
            buffList[i].Destroy(true);
        }
        buffList = new List<Buff>();
    }
    private void Update()
    {
        if (buffList.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < buffList.Count; i++)
        {
            Buff buff = buffList[i];
            buff.Update();
            if (buff.currentTime <= 0f)
            {
                // The index steps back after RemoveAt so the buff shifted into slot i is not
                // skipped: with [A, B] and A expiring at i = 0, i goes to -1, the loop raises it
                // to 0 and B is updated. This path does not invoke onEnd itself.
                buffList.RemoveAt(i);
                buff.Destroy(true);
                i--;
            }
        }
    }
}
