/*
 * Holds the player's equipped skill slots in two groups, passive and active, each built from the
 * SkillSelectImage children of its container. Both arrays are created on first read, which also
 * numbers the slots, forwards their clicks to onClick and fills them through UpdateSkill.
 * UpdateSkill puts each skill from skillCardController into the slot at its index and locks the
 * slots past the player's bag size. Start re-runs it whenever onUpdateCardSkill fires, and
 * OnDestroy removes that listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SkillSpoilsBox : MonoBehaviour
{
    public class SkillBagBoxEvent : UnityEvent<SkillSelectImage>
    {

    }
    /// <summary>
    /// 技能被点击的事件
    /// </summary>
    public SkillBagBoxEvent onClick { get; set; } = new SkillBagBoxEvent();

    public GameObject passiveBox;

    public GameObject activeBox;

    private SkillSelectImage[] m_passiveSkillList;
    public SkillSelectImage[] passiveSkillList {
        get
        {
            if (m_passiveSkillList == null) {
                // The field is assigned before the loops, so the property reads below and the
                // UpdateSkill call get this cached array instead of building it again.
                m_passiveSkillList = passiveBox.GetComponentsInChildren<SkillSelectImage>();
                for (var i = 0; i < passiveSkillList.Length; i++)
                {
                    // Ids are slot positions as strings, starting at "0". SkillSpoilsPanel parses
                    // them back into a skill index, and the names "passive" and "active" tell it
                    // which group a slot belongs to.
                    passiveSkillList[i].id = i.ToString();
                    passiveSkillList[i].name = "passive";
                }
                for (var i = 0; i < passiveSkillList.Length; i++)
                {
                    var skill = passiveSkillList[i];
                    skill.SetSkill("");
                    skill.onMouseClick.AddListener((GameImage value) => {
                        onClick.Invoke(value as SkillSelectImage);
                    });
                }
                UpdateSkill();
            }
            return m_passiveSkillList;
        }
    }

    private SkillSelectImage[] m_activeSkillList;
    public SkillSelectImage[] activeSkillList
    {
        get
        {
            if (m_activeSkillList == null)
            {
                m_activeSkillList = activeBox.GetComponentsInChildren<SkillSelectImage>();
                for (var i = 0; i < activeSkillList.Length; i++)
                {
                    activeSkillList[i].id = i.ToString();
                    activeSkillList[i].name = "active";
                }

                for (var i = 0; i < activeSkillList.Length; i++)
                {
                    var skill = activeSkillList[i];
                    skill.SetSkill("");
                    skill.onMouseClick.AddListener((GameImage value) => {
                        onClick.Invoke(value as SkillSelectImage);
                    });
                }
                UpdateSkill();
            }
            return m_activeSkillList;
        }
    }

    public int GetSelectionCount
    {
        get
        {
            // Counts the slots in both groups whose Selection flag is set; this flag is separate
            // from select, which ClearSelect resets.
            int s = 0;
            foreach (var i in passiveSkillList)
            {
                if (i.Selection)
                {
                    s++;
                }
            }
            foreach (var i in activeSkillList)
            {
                if (i.Selection)
                {
                    s++;
                }
            }
            return s;
        }
    }

    private UnityAction<string> m_onUpdateCardSkill;

    private void Start()
    {
        // The handler is kept in a field so OnDestroy can remove the same delegate. Its string
        // argument is ignored, and both groups are rebuilt.
        m_onUpdateCardSkill = (string v) => {
            UpdateSkill();
        };
        Singleton<PlayerManager>.Instance.onUpdateCardSkill.AddListener(m_onUpdateCardSkill);
    }

    private void OnDestroy()
    {
        // The check covers the case where Start never ran and no listener was added.
        if (m_onUpdateCardSkill != null)
        {
            Singleton<PlayerManager>.Instance.onUpdateCardSkill.RemoveListener(m_onUpdateCardSkill);
        }
    }

    public void ClearSelect()
    {
        for (var i = 0; i < passiveSkillList.Length; i++)
        {
            passiveSkillList[i].select = false;
        }
        for (var i = 0; i < activeSkillList.Length; i++)
        {
            activeSkillList[i].select = false;
        }
    }

    public void ClearSelection()
    {
        for (var i = 0; i < passiveSkillList.Length; i++)
        {
            passiveSkillList[i].Selection = false;
        }
        for (var i = 0; i < activeSkillList.Length; i++)
        {
            activeSkillList[i].Selection = false;
        }
    }

    public void UpdateSkill()
    {
        // Reading the length also triggers the build on first use; an empty group is skipped.
        if (passiveSkillList.Length != 0)
        {
            // Every slot is cleared first so a slot whose skill was removed does not keep showing
            // it.
            for (var i = 0; i < passiveSkillList.Length; i++)
            {
                passiveSkillList[i].select = false;
                passiveSkillList[i].SetSkill("");
            }

            foreach (Skill skill in Singleton<PlayerManager>.Instance.skillCardController.passiveSkillList)
            {
                // skill.index must be a valid position in this group, or the array access throws.
                var bs = passiveSkillList[skill.index];
                bs.SetSkill(skill);
            }

            for (var i = 0; i < passiveSkillList.Length; i++)
            {
                // Slots at or past skillPassiveBagCount.value are locked: with 6 slots and a value
                // of 4, slots 0 to 3 stay open and slots 4 and 5 are locked.
                if (i >= Singleton<PlayerManager>.Instance.player.property.skillPassiveBagCount.value)
                {
                    passiveSkillList[i].isLock = true;
                }
                else
                {
                    passiveSkillList[i].isLock = false;
                }
            }
        }

        if (activeSkillList.Length != 0)
        {
            for (var i = 0; i < activeSkillList.Length; i++)
            {
                activeSkillList[i].select = false;
                activeSkillList[i].SetSkill("");
            }

            foreach (Skill skill in Singleton<PlayerManager>.Instance.skillCardController.activeSkillList)
            {
                var bs = activeSkillList[skill.index];
                bs.SetSkill(skill);
            }
            for (var i = 0; i < activeSkillList.Length; i++)
            {
                // This follows the same rule as the passive group, using skillActiveBagCount.
                if (i >= Singleton<PlayerManager>.Instance.player.property.skillActiveBagCount.value)
                {
                    activeSkillList[i].isLock = true;
                }
                else
                {
                    activeSkillList[i].isLock = false;
                }
            }
        }
    }
}
