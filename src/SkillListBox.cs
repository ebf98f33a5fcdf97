/*
 * Keeps a scrollable list of skill entries built from a prefab. Users can select entries up to
 * canSelectCount, and the visible entries are filtered by grade. AddSkill creates an entry,
 * registers its click handler and reapplies the filter, and setting showStar also reruns the
 * filter. Selection lives on each entry's select flag and is gathered on demand. onClick is raised
 * after every accepted select or deselect.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

public class SkillListBox : MonoBehaviour
{
    public Transform content;
    public ScrollRect scrollRect;

    public bool SetVertical
    {
        set
        {
            scrollRect.vertical = value;
        }
    }

    public class SkillListBoxEvent : UnityEvent<SkillSelectImage> { }
    public SkillListBoxEvent onClick { get; set; } = new SkillListBoxEvent();
    public List<SkillSelectImage> skillList { get; private set; } = new List<SkillSelectImage>();
    /// <summary>
    /// A new list is built on every read, so selectCount scans all entries each time it is read.
    /// </summary>
    public List<SkillSelectImage> skillSelectList
    {
        get
        {
            List<SkillSelectImage> list = new List<SkillSelectImage>();
            foreach (var item in skillList)
            {
                if (item.select)
                {
                    list.Add(item);
                }
            }
            return list;
        }
    }
    /// <summary>
    /// UpdateShow replaces this with a new list, so a reference taken earlier keeps the old
    /// contents.
    /// </summary>
    public List<SkillSelectImage> skillShowList { get; private set; } = new List<SkillSelectImage>();

    /// <summary>
    /// A value of 0 ignores clicks, 1 gives single choice, and a larger value allows that many
    /// selected entries.
    /// </summary>
    public int canSelectCount = 1;

    public int selectCount { get { return skillSelectList.Count; } }

    /// <summary>
    /// Clears the flags without raising onClick.
    /// </summary>
    public void ClearSelect()
    {
        foreach (var item in skillList)
        {
            item.select = false;
        }
    }


    int m_showStar;

    public int showStar
    {
        get { return m_showStar; }
        set
        {
            m_showStar = value;
            UpdateShow();

        }
    }

    private void UpdateShow()
    {
        skillShowList = new List<SkillSelectImage>();
        foreach (var item in skillList)
        {
            // showStar 0 shows every entry. Otherwise only entries whose skill grade equals
            // showStar stay visible; for example, showStar 3 hides grade 1 and grade 2 skills.
            if (showStar == 0)
            {
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(item.skill.grade == showStar);
            }

            if (item.gameObject.activeSelf)
            {
                skillShowList.Add(item);
            }
        }
    }

    public SkillSelectImage AddSkill(Skill skill)
    {
        // Loads the entry prefab from Resources and parents it under content.
        GameObject skillSelectObject = Instantiate(Resources.Load("UI/Image/SkillSelectImage"), content as Transform) as GameObject;
        SkillSelectImage skillSelectImage = skillSelectObject.GetComponent<SkillSelectImage>();
        skillSelectImage.SetSkill(skill);

        skillSelectImage.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        skillSelectImage.isLock = false;
        skillList.Add(skillSelectImage);
        skillSelectImage.onMouseClick.AddListener((GameImage value) =>
        {
            SkillSelectImage ssi = value as SkillSelectImage;
            if (canSelectCount == 0)
            {
                return;
            }
            // Single choice: everything is cleared first, so clicking the already selected entry
            // selects it again and raises onClick.
            if (canSelectCount == 1)
            {
                ClearSelect();
            }
            else
            {
                // Multiple choice: clicking a selected entry deselects it and raises onClick,
                // without going through the limit check.
                if (ssi.select)
                {
                    ssi.select = false;
                    onClick.Invoke(ssi);

                    return;
                }
            }
            // At the limit, a click on an unselected entry is ignored silently; for example, with
            // a limit of 3 and 3 entries already selected.
            if (selectCount >= canSelectCount)
            {
                return;
            }
            ssi.select = true;

            onClick.Invoke(ssi);
        });
        // Applies the current showStar filter to the new entry as well.
        UpdateShow();
        return skillSelectImage;
    }

    void Removeskill(Skill skill)
    {
        for (int i = 0; i < skillList.Count; i++)
        {
            var item = skillList[i];
            if (item.skill == skill)
            {
                // Stepping i back keeps the entry that slides into slot i from being skipped, so
                // every entry for the skill is removed.
                skillList.RemoveAt(i); i--;
                Destroy(item.gameObject);
            }
        }
    }

    public void AddSkill(List<Skill> skills)
    {
        foreach (var item in skills)
        {
            AddSkill(item);
        }
    }



}
