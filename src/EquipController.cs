/*
 * Manages five equipment slots held in the fields parts1 to parts5, reached by number through
 * reflection. DressEquip swaps an item into its slot and raises onDress and onUnDress, while the
 * update methods walk each filled slot to refresh its item.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

public class EquipController : BaseController
{
    public class EquipControllerEvent : UnityEvent<Equip>
    {
    }
    public EquipControllerEvent onDress
    {
        get;
        set;
    } = new EquipControllerEvent();
    public EquipControllerEvent onUnDress
    {
        get;
        set;
    } = new EquipControllerEvent();

    public List<string> effectList;

    public List<Equip> partList = new List<Equip>();

    public Equip parts1;

    public Equip parts2;

    public Equip parts3;

    public Equip parts4;

    public Equip parts5;

    private void Start()
    {
        effectList = new List<string>();
        // Start appends the slot values as they stand at startup; the later loops use only
        // partList.Count to bound the slot numbers, not these entries.
        partList.Add(parts1);
        partList.Add(parts2);
        partList.Add(parts3);
        partList.Add(parts4);
        partList.Add(parts5);
    }

    public void UpdateSkillProperty()
    {
        // Slots are numbered from 1 and i runs up to Count, so with five entries slots 1 to 5
        // are visited.
        for (int i = 1; i <= partList.Count; i++)
        {
            if (GetEquip(i).GetValue(this) is Equip equip)
            {
                equip.UpdateSkillProperty();
            }
        }
    }

    public FieldInfo GetEquip(int value)
    {
        // The field name is built from the number, so 3 finds parts3; a number with no matching
        // field gives null, and the caller's GetValue then throws.
        return GetType().GetField($"parts{value}");
    }

    public Equip DressEquip(Equip e)
    {
        Equip equip = null;
        FieldInfo fieldInfo = GetEquip(e.parts);
        Equip equip2 = fieldInfo.GetValue(this) as Equip;

        // Dressing the item already in its slot acts as a toggle: it is undressed and cleared,
        // equip then equals e so it is not dressed again, and it is returned with only onUnDress
        // fired.
        if (equip2 != null)
        {
            equip2.Undress();
            equip = equip2;
            fieldInfo.SetValue(this, null);
        }

        if (equip2 != e)
        {
            fieldInfo.SetValue(this, e);
            e.Dress();
            // onDress for the new item fires before onUnDress for the one it replaced.
            onDress.Invoke(e);
        }

        if (equip != null)
        {
            onUnDress.Invoke(equip);
        }

        return equip;
    }

    public void UnloadEquip(int parts)
    {
        FieldInfo equip = GetEquip(parts);
        Equip equip2 = equip.GetValue(this) as Equip;
        if (equip2 != null)
        {
            equip2.Undress();
            equip.SetValue(this, null);
        }
    }

    public void UpdateEquip()
    {
        for (int i = 1; i <= partList.Count; i++)
        {
            if (GetEquip(i).GetValue(this) is Equip equip)
            {
                equip.RefreshSkillHandle(true);
            }
        }
    }
    /// <summary>
    /// All five slots are unloaded here; no events fire.
    /// </summary>
    public void ClearEquip()
    {
        UnloadEquip(1);
        UnloadEquip(2);
        UnloadEquip(3);
        UnloadEquip(4);
        UnloadEquip(5);
    }

    private void Update()
    {
    }

}
