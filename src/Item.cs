/*
 * Equippable item whose bonuses are kept in name-keyed dictionaries and pushed onto its role while
 * worn. SetRoleProperty and SetSkillPropertyHandle fill the bonuses; Dress then applies stat
 * bonuses, skill-level bonuses and a granted skill, and Undress removes them in the same order.
 * The role must be assigned first, since every refresh step dereferences it, and the isEquip
 * setter raises onDress after each change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Item
{
    /// <summary>
    /// 事件
    /// </summary>
    public ItemEvent onDress { get; set; } = new ItemEvent();

    public class ItemEvent : UnityEvent<bool>
    {
    }

    /// <summary>
    /// 道具所属角色
    /// </summary>
    protected Role m_Role;

    /// <summary>
    /// 说明
    /// </summary>
    public string explain;

    /// <summary>
    /// 效果说明
    /// </summary>
    public string effect;

    /// <summary>
    /// ID
    /// </summary>
    public string id;

    /// <summary>
    /// 名字
    /// </summary>
    public string name;

    /// <summary>
    /// 代码
    /// </summary>
    public string code;

    /// <summary>
    /// 穿戴道具的角色
    /// </summary>
    public virtual Role role
    {
        get => m_Role;
        set => m_Role = value;
    }

    /// <summary>
    /// 品级
    /// </summary>
    public virtual int grade { get; set; }

    /// <summary>
    /// 是否在装备状态
    /// </summary>
    private bool _inEquip;

    /// <summary>
    /// 金币
    /// </summary>
    public string gold { get; set; }

    public bool isEquip
    {
        get => _inEquip;
        set
        {
            _inEquip = value;
            // Fires on every assignment, even when the value does not change, passing the new
            // equip state.
            onDress.Invoke(value);
        }
    }

    /// <summary>
    /// 等级
    /// </summary>
    protected int m_Level;

    public virtual int level
    {
        get => m_Level;
        set => m_Level = value;
    }

    /// <summary>
    /// 穿上
    /// </summary>
    public virtual void Dress()
    {
        // Unlike Undress this does not check isEquip, so each call pushes the bonuses onto the
        // role again.
        RefreshRolePropertyHandle(true);
        RefreshSkillPropertyHandle(true);
        RefreshSkillHandle(true);
        isEquip = true;
    }
    
    /// <summary>
    /// 脱下
    /// </summary>
    public virtual void Undress()
    {
        if (isEquip)
        {
            RefreshRolePropertyHandle(false);
            RefreshSkillPropertyHandle(false);
            RefreshSkillHandle(false);
            isEquip = false;
        }
    }

    /// <summary>
    /// 更新技能属性
    /// </summary>
    public void UpdateSkillProperty()
    {
        if (isEquip)
        {
            // Removing then re-adding reapplies skill-level bonuses, so a bonus whose skill was
            // missing at Dress time is applied once the role has the skill.
            RefreshSkillPropertyHandle(false);
            RefreshSkillPropertyHandle(true);
        }
    }
    
    /// <summary>
    /// 附加属性-角色
    /// </summary>
    protected Dictionary<string, float> m_RPD = new Dictionary<string, float>();

    /// <summary>
    /// 附加属性-角色
    /// </summary>
    protected Dictionary<string, float> m_PD = new Dictionary<string, float>();

    /// <summary>
    /// 附加属性-技能
    /// </summary>
    protected Dictionary<string, int> m_SPD = new Dictionary<string, int>();

    /// <summary>
    /// 获取属性
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public float GetProperty(string value)
    {
        // Throws KeyNotFoundException if the item has no bonus under that key; rate bonuses are
        // keyed with a Rate suffix.
        return m_PD[value];
    }

    /// <summary>
    /// 属性词典
    /// </summary>
    public Dictionary<string, float> propertyDictionary => m_PD;

    /// <summary>
    /// 添加角色附加属性
    /// </summary>
    /// <param name="str">属性名</param>
    /// <param name="value">值</param>
    /// <param name="rate">是否是比率加成</param>
    public void SetRoleProperty(string str, float value, bool rate = false)
    {
        // One bonus is kept in two views: SetRoleProperty("attack", 0.1f, true) stores
        // "True^attack" = 0.1 in m_RPD for applying and "attackRate" = 0.1 in m_PD for lookup. An
        // existing key overwrites both.
        if (m_RPD.ContainsKey($"{rate}^{str}"))
        {
            m_RPD[$"{rate}^{str}"] = value;
            m_PD[str + (rate ? "Rate" : "")] = value;
        }
        else
        {
            m_RPD.Add($"{rate}^{str}", value);
            m_PD.Add(str + (rate ? "Rate" : ""), value);
        }
    }

    /// <summary>
    /// 清楚道具性能绑定
    /// </summary>
    public void ClearProperty()
    {
        // New instances replace the old ones, so dictionaries obtained earlier through
        // propertyDictionary or skillPropertyDictionary no longer reflect the item.
        m_RPD = new Dictionary<string, float>();
        m_PD = new Dictionary<string, float>();
        m_SPD = new Dictionary<string, int>();
    }

    /// <summary>
    /// 修改角色属性收
    /// </summary>
    /// <param name="add"></param>
    protected void RefreshRolePropertyHandle(bool add)
    {
        // Splits each m_RPD key back into rate flag and name, finds the public field of that name
        // on the role's property object by reflection and changes it under the "equip" source; add
        // false reverses it. If no such field exists, GetField returns null and the call throws.
        var propertyType = role.property.GetType();
        foreach (var property in m_RPD)
        {
            var p = property.Key.Split('^')[1];
            var r = property.Key.Split('^')[0] == "True";
            (propertyType.GetField(p).GetValue(role.property) as PropertyVO).Change("equip", property.Value, r, add);
        }
    }

    /// <summary>
    /// 检测词典
    /// </summary>
    private Dictionary<string, SkillPropertyTest> m_SkillPropertyTestDictionary =
        new Dictionary<string, SkillPropertyTest>();

    /// <summary>
    /// 性能检测
    /// </summary>
    private class SkillPropertyTest
    {
        /// <summary>
        /// Removal subtracts a level only when this is set, that is after an earlier add found the
        /// skill.
        /// </summary>
        public bool isAdd;
        private string id;
        private int level;

        public SkillPropertyTest(string id, int level)
        {
            this.id = id;
            this.level = level;
            isAdd = false;
        }

        public void Update(bool add, Role role)
        {
            if (add)
            {
                // The level is added only if the role already has this skill; otherwise nothing
                // changes and isAdd keeps its value.
                if (role.skillController.GetSkills(id) != null)
                {
                    role.skillController.AddSkillLevel(id, level, true);
                    isAdd = true;
                }
            }
            else
            {
                if (role.skillController.GetSkills(id) != null && isAdd)
                {
                    role.skillController.AddSkillLevel(id, -level, true);
                }
            }
        }
    }

    /// <summary>
    /// 技能附加属性词典
    /// </summary>
    public Dictionary<string, int> skillPropertyDictionary => m_SPD;

    /// <summary>
    /// 设置技能属性等级
    /// </summary>
    /// <param name="id"></param>
    /// <param name="level"></param>
    public void SetSkillPropertyHandle(string id, int level)
    {
        // Add throws on a repeated skill id within one item, while the test entry for that id is
        // simply replaced.
        m_SPD.Add(id, level);
        m_SkillPropertyTestDictionary[id] = new SkillPropertyTest(id, level);
    }

    /// <summary>
    /// 修改技能属性等级
    /// </summary>
    /// <param name="add"></param>
    protected void RefreshSkillPropertyHandle(bool add)
    {
        foreach (var property in m_SPD)
        {
            m_SkillPropertyTestDictionary[property.Key].Update(add, role);
        }
    }

    /// <summary>
    /// 技能处理
    /// </summary>
    public Skill skill;

    /// <summary>
    /// 添加或者删除技能(使用技能)
    /// </summary>
    /// <param name="add"></param>
    public void RefreshSkillHandle(bool add)
    {
        // Items without a skill skip this step; otherwise the skill is added to or removed from
        // the role's equipped skills.
        if (skill != null)
        {
            if (add)
            {
                role.skillEquipController.AddSkill(skill);
            }
            else
            {
                role.skillEquipController.RemoveSkill(skill);
            }
        }
    }
}
