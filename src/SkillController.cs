/*
 * Holds the skills of one role model. It adds skills from ids or by copying existing skills,
 * removes them, and drives their per-frame Update. Kept adds, removals, clears and level changes
 * fire onUpdate with Code, a JSON string of the skill list. Setting Code clears the list and
 * rebuilds it through AddSkill. Active and passive skills take separate slot indexes from 0 to 29,
 * and lookups by id prefer the copy with the least cumulative experience.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using System.Numerics;

public class SkillController
{
    /// <summary>
    /// Role and property are read through model on each access, so they follow whatever the model
    /// currently holds.
    /// </summary>
    private Role  role { get { return model.role; } }
    private Property property { get { return model.property; } }

    public BaseRoleModel model;
    public SkillControllerEvent onAdd { get; set; } = new SkillControllerEvent();
    public SkillControllerEvent onRemove { get; set; } = new SkillControllerEvent();
    public SkillControllerEvent onNoMp { get; set; } = new SkillControllerEvent();
    public SkillControllerEvent onCooling { get; set; } = new SkillControllerEvent();
    public SkillControllerSaveEvent onUpdate { get; set; } = new SkillControllerSaveEvent();
    /// <summary>
    /// Matches skillList.Count after each kept add and on each Update; removals and Clear don't
    /// refresh it, and the next Update resets it.
    /// </summary>
    public int skillcount = 0;
    public bool enabled = true;
    private List<Skill> m_skillList;

    public class SkillControllerEvent : UnityEvent<Skill> { }
    public class SkillControllerSaveEvent : UnityEvent<string> { }

    public SkillController(BaseRoleModel m)
    {
        this.model = m;
        m_skillList = new List<Skill>();
    }

    /// <summary>
    /// Builds a new list on every read, keeping only skills that implement IActiveSkill, so callers
    /// can change it without touching skillList.
    /// </summary>
    public List<Skill> activeSkillList
    {
        get
        {
            var list = new List<Skill>();
            foreach (var value in skillList)
            {
                if (value is IActiveSkill)
                {
                    list.Add(value);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// Complement of activeSkillList: a fresh list of every skill that doesn't implement
    /// IActiveSkill.
    /// </summary>
    public List<Skill> passiveSkillList
    {
        get
        {
            var list = new List<Skill>();
            foreach (var value in skillList)
            {
                if (!(value is IActiveSkill))
                {
                    list.Add(value);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// 魔球技能.
    /// </summary>
    /// <value>技巧列表.</value>
    public List<Skill> ballEffectSkillList
    {
        get
        {
            var list = new List<Skill>();
            foreach (var value in skillList)
            {
                if (value is BallSkill)
                {
                    list.Add(value);
                }
            }

            return list;
        }
    }

    /// <summary>
    /// 获取技能.
    /// </summary>
    /// <returns>The skill.</returns>
    /// <param name="id">Identifier.</param>
    public Skill GetSkill(string id)
    {
        // Matches on uniqueID, not id, and returns the first hit or null.
        foreach (var value in skillList)
        {
            if (value.uniqueID == id)
            {
                return value;
            }
        }

        return null;
    }

    /// <summary>
    /// 根据ID和等级来获取技能，优先选取累积经验小的
    /// </summary>
    /// <param name="id">Identifier.</param>
    public Skill GetSkillByLevel(string id, int level)
    {
        // Among skills with this id at exactly this level, keeps the one with the lowest
        // cumulationExp. Ties keep the earlier one because the comparison is strict, so exps 30,
        // 10 and 10 select the first 10.
        var skillLilst = GetSkills(id);
        Skill value = null;
        foreach (var value2 in skillLilst)
        {
            if (value2.id == id && value2.level == level)
            {
                if (value == null)
                {
                    value = value2;
                }
                else
                {
                    if (value2.cumulationExp < value.cumulationExp)
                    {
                        value = value2;
                    }
                }
            }
        }
        return value;
    }

    /// <summary>
    /// Makes the same choice as GetSkillByLevel without the level filter, and gives null when no
    /// skill has the id.
    /// </summary>
    public Skill GetSkillById(string id)
    {
        var list = GetSkills(id);
        Skill value = null;
        foreach (var value2 in list)
        {
            if (value2.id == id)
            {
                if (value == null)
                {
                    value = value2;
                }
                else
                {
                    if (value2.cumulationExp < value.cumulationExp)
                    {
                        value = value2;
                    }
                }
            }
        }

        return value;
    }


    public int GetActiveEmptyIndex()
    {
        // Finds the lowest slot from 0 to 29 that no active skill uses; with 0, 1 and 3 taken it
        // gives 2, and with all 30 taken it gives -1.
        for (var i = 0; i < 30; i++)
        {
            var isExist = false;
            foreach (var value in activeSkillList)
            {
                if (value.index == i)
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Same scan over passive skills, so active and passive slot numbers can overlap.
    /// </summary>
    public int GetPassiveEmptyIndex()
    {
        for (var i = 0; i < 30; i++)
        {
            var isExist = false;
            foreach (var value in passiveSkillList)
            {
                if (value.index == i)
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// 获取技能
    /// </summary>
    /// <returns>The skills.</returns>
    /// <param name="id">Identifier.</param>
    public List<Skill> GetSkills(string id)
    {
        List<Skill> list = new List<Skill>();
        foreach (var value in skillList)
        {
            if (value.id == id)
            {
                list.Add(value);
            }
        }
        return list;
    }

    public void Clear()
    {
        // Each skill is destroyed before the list is replaced, and onUpdate then reports the empty
        // list.
        for (var i = 0; i < skillList.Count; i++)
        {
            skillList[i].Destroy();
        }
        m_skillList = new List<Skill>();
        onUpdate.Invoke(Code);
    }

    public List<Skill> skillList
    {
        get
        {
            return m_skillList;
        }
    }

    /// <summary>
    /// 添加技能
    /// </summary>
    /// <returns>The skill.</returns>
    /// <param name="id">Identifier.</param>
    /// <param name="level">Level.</param>
    /// <param name="index">Index.</param>
    public Skill AddSkill(string id, int level = 1, int index = -1)
    {
        // Builds a fresh skill from SkillManager and wires it to this controller, role and
        // property before Init runs.
        var skill = SkillManager.GetSkill(id, level);
        skill.skillController = this;
        skill.role = role;
        // An explicit index, as restored from Code, wins. -1 asks for the lowest free slot of the
        // skill's kind, which is itself -1 when every slot is full.
        if (index != -1)
        {
            skill.index = index;
        }
        else
        {
            if (skill.isActive)
            {
                skill.index = GetActiveEmptyIndex();
            }
            else
            {
                skill.index = GetPassiveEmptyIndex();
            }
        }
        skill.property = property;
        skill.Init();
        // Disposable skills are used at once and returned without joining the list, so none of the
        // controller's events fire for them.
        if (skill.disposable)
        {
            skill.Use();
            return skill;
        }
        // Forwards the skill's own no-MP and cooling signals as controller events that carry the
        // skill.
        skill.onNoMp.AddListener(() =>
        {
            onNoMp.Invoke(skill);
        });
        skill.onCooling.AddListener(() =>
        {
            onCooling.Invoke(skill);
        });
        m_skillList.Add(skill);
        onAdd.Invoke(skill);
        skillcount = skillList.Count;
        onUpdate.Invoke(Code);
        // The MP controller is set only after onAdd and onUpdate have fired, and only when a role
        // exists.
        if (role)
        {
            skill.mpController = role.mpController;
        }
        return skill;
    }


    /// <summary>
    /// Copies a skill into this controller as a new level-1 instance carrying the source's level,
    /// exp and index; the given object itself is not stored. A skill marked isOnly is refused with
    /// null when one with the same id is already held.
    /// </summary>
    public Skill AddSkill(Skill value)
    {
        if (value.isOnly)
        {
            foreach (var value2 in skillList)
            {
                if (value.id == value2.id)
                {
                    return null;
                }
            }
        }

        Skill skill = SkillManager.GetSkill(value.id, 1);
        skill.skillController = this;
        skill.property = property;
        skill.role = role;
        skill.Init();
        // levelOriginal and exp are set after Init, so Init sees the level-1 state.
        skill.levelOriginal = value.level;
        skill.exp = value.exp;
        skill.index = value.index;
        skill.mpController = role.mpController;
        // Unlike the id overload, this returns a disposable copy without using it.
        if (skill.disposable)
        {
            return skill;
        }
        skill.onNoMp.AddListener(() =>
        {
            onNoMp.Invoke(skill);
        });
        skill.onCooling.AddListener(() =>
        {
            onCooling.Invoke(skill);
        });
        m_skillList.Add(skill);
        onAdd.Invoke(skill);
        skillcount = skillList.Count;
        onUpdate.Invoke(Code);
        return skill;
    }

    public void UpdateSkill()
    {
        foreach (var value in skillList)
        {
            value.UpdateLevel();
        }
    }

    public void RemoveSkill(Skill value)
    {
        // Compares references. The i-- re-checks the slot that the removal shifted down, so
        // repeated entries of one object are all removed; onUpdate fires even when nothing
        // matched.
        for (var i = 0; i < skillList.Count; i++)
        {
            var current = skillList[i];

            if (current == value)
            {
                m_skillList.Remove(current);
                onRemove.Invoke(current);
                current.Destroy();
                i--;
            }
        }
        onUpdate.Invoke(Code);
    }

    /// <summary>
    /// Same removal keyed on uniqueID, so every skill sharing that value is removed and destroyed.
    /// </summary>
    public void RemoveSkill(string value)
    {
        for (var i = 0; i < skillList.Count; i++)
        {
            var current = skillList[i];
            if (current.uniqueID == value)
            {
                m_skillList.Remove(current);
                onRemove.Invoke(current);
                current.Destroy();
                i--;
            }
        }
        onUpdate.Invoke(Code);
    }

    /// <summary>
    /// Write-only: sets enabled on every held skill, and Update then respects that flag.
    /// </summary>
    public bool enabledSkill
    {
        set
        {
            foreach (var skill in skillList)
            {
                skill.enabled = value;
            }
        }
    }

    /// <summary>
    /// 增加技能的等级.
    /// </summary>
    /// <returns>新技能.</returns>
    /// <param name="id">技能ID.</param>
    /// <param name="extra">Extra.</param>
    public Skill AddSkillLevel(string id, int value, bool extra = false)
    {
        // Targets the held copy of this id with the least cumulative exp.
        var skill = GetSkillById(id);
        if (skill != null)
        {
            // Extra levels go to the role model, and the skill then recomputes its level; with no
            // role only the levelExtra check runs. A negative levelExtra throws.
            if (extra)
            {
                if (role)
                {
                    role.model.SetSkillExtra(id, value);
                    skill.UpdateLevel();
                }
                if (skill.levelExtra < 0)
                {
                    throw new ArgumentNullException("levelExtra < 0");
                }
            }
            else
            {
                // Plain levels raise levelOriginal directly, so 3 plus 2 gives 5.
                skill.levelOriginal += value;
            }
            onUpdate.Invoke(Code);
        }
        else
        {
            // With no held skill, extra levels are dropped and null is returned. Plain levels add
            // the skill at level value instead, so value 2 creates it at level 2.
            if (extra)
            {
                return null;
            }
            skill = AddSkill(id, value);
        }
        return skill;
    }

    public void Update()
    {
        if (!enabled)
        {
            return;
        }
        skillcount = skillList.Count;
        for (var i = 0; i < skillList.Count; i++)
        {
            if (skillList[i].enabled)
            {
                skillList[i].Update();
            }
        }
    }

    public string Code
    {
        get
        {
            // Each skill becomes a string through SkillVO.Parse, and the array, in list order, is
            // wrapped in SkillControllerVO for JsonUtility.
            var vo = new SkillControllerVO();
            vo.list = new string[this.skillList.Count];
            for (var i = 0; i < this.skillList.Count; i++)
            {
                vo.list[i] = SkillVO.Parse(this.skillList[i]);
            }
            return JsonUtility.ToJson(vo);
        }
        set
        {
            // Clear runs first, so an empty string or JSON with no list leaves the controller
            // empty. Otherwise each entry is re-added at its saved id, level and index, and then
            // its exp and lock are restored.
            Clear();
            if (value == "")
            {
                return;
            }
            var vo = JsonUtility.FromJson<SkillControllerVO>(value);
            if (vo.list == null)
            {
                return;
            }
            foreach (var value2 in vo.list)
            {
                var vo2 = SkillVO.Parse(value2);
                var skill = AddSkill(vo2.id, vo2.level, vo2.index);
                // exp is stored as a string and parsed back into a BigInteger; a malformed string
                // throws.
                skill.exp = BigInteger.Parse(vo2.exp);
                skill.isLock = vo2.isLock;
            }
            onUpdate.Invoke(Code);
        }
    }
}
