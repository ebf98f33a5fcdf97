/*
 * A skill icon that extends GameImage with a level badge, lock and disable overlays and a star
 * row. The private skill setter rebuilds the stars. Grades 1–5 get grade star copies, grades 6–10
 * get grade-5 star1 copies, grades 11–15 get grade-10 star2 copies, and any other grade gets none.
 * Both SetSkill overloads store the skill and refresh the badge. The string overload creates a
 * level-1 skill through SkillManager.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技能图片
/// </summary>
public class SkillImage : GameImage
{
    public GameObject lockImage;        //锁定图片
    public GameObject levelImage;       //等级框
    public Text levelText;              //等级文本
    public Image disableImage;          //不能使用的图片
    private bool m_isLock;              //是否锁定
    public UnityEngine.Object star;
    public UnityEngine.Object star1;
    public UnityEngine.Object star2;
    private Skill m_skill;      //技能_
    public Image skillFrame;     //技能边框_
    public Transform starBox;     //星级容器_
    /// <summary>
    /// 设置技能
    /// </summary>
    /// <param name="skill"></param>
    public virtual void SetSkill(Skill skill)
    {
        // The skill is stored before the badge refresh, because UpdateLevelImage reads it.
        this.skill = skill;
        UpdateLevelImage();
        if (skill==null)
        {
            image.sprite = null;
            image.gameObject.SetActive(false);
        }
        else
        {
            image.sprite = SkillManager.GetSkillSprite(skill.id);
            image.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Write-only. disableImage is optional, and without it the value is ignored.
    /// </summary>
    public bool isDisable
    {
        set
        {
            if (disableImage != null)
            {
                disableImage.gameObject.SetActive(value);
            }
        }
    }

    private bool m_isShowLevel = true;
    public bool isShowLevel
    {
        get { return m_isShowLevel; }
        set
        {
            m_isShowLevel = value;
            UpdateLevelImage();
        }
    }

    public virtual void SetSkill(string id)
    {
        // A null or empty id clears the icon and the skill rather than looking the id up.
        if (string.IsNullOrEmpty(id))
        {
            image.sprite = null;
            skill = null;
            image.gameObject.SetActive(false);
        }
        else
        {
            image.sprite = SkillManager.GetSkillSprite(id);
            skill = SkillManager.GetSkill(id, 1);
            image.gameObject.SetActive(true);
        }
        UpdateLevelImage();
    }

    /// <summary>
    /// The badge is shown only when isShowLevel is true, a skill is present and its maxLevel is not
    /// 1. levelText is still updated when a maxLevel of 1 hides the badge.
    /// </summary>
    private void UpdateLevelImage()
    {
        if (!m_isShowLevel)
        {
            levelImage.SetActive(false);
            return;
        }
        if (skill == null)
        {
            levelImage.SetActive(false);
            return;
        }
        if (skill.maxLevel != 1)
        {
            levelImage.SetActive(true);
        }
        else
        {
            levelImage.SetActive(false);
        }
        levelText.text = skill.level.ToString();
    }


    public bool isLock
    {
        get { return m_isLock; }
        set
        {
            m_isLock = value;
            lockImage.SetActive(value);
        }
    }

    public Skill skill
    {
        get { return m_skill; }
        private set
        {
            m_skill = value;
            #region 星级显示_
            // Example: grade 7 falls in the 6–10 band and gives 7 - 5 = 2 star1 copies. Grade 0 or
            // 16 gives no stars. starBox is optional.
            if (starBox != null) {
                // Old stars are cleared first so that reassigning the skill does not pile up
                // icons.
                starBox.RemoveAll();
                if (m_skill!=null){
                  if (m_skill.grade < 6)
                {
                        for (int i = 0; i < m_skill.grade; i++)
                        {
                            Instantiate(star, starBox);
                        }
                }
                if (m_skill.grade > 5&& m_skill.grade<11)
                {
                        for (int i = 0; i < m_skill.grade-5; i++)
                        {
                            Instantiate(star1, starBox);
                        }
                }
                if (m_skill.grade > 10 && m_skill.grade <16)
                {
                        for (int i = 0; i < m_skill.grade-10;i++)
                        {
                            Instantiate(star2, starBox);
                        }
                }
                }
              
            }
            #endregion
        }
    }
}
