/*
 * An action-bar skill icon. SetSkill extends the base icon with the cooldown mask sprite and a
 * usable flag. Each frame, Update shows the low-MP overlay and, if the skill is usable, the
 * cooldown fill and remaining seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PlayerSkillImage : SkillImage
{
    public Text cdText;//CD时间_
    public Image maskImage;//技能冷却计时_
    public Image noMpImage;//蓝量不足_
    public Text lockText;//解锁文本_

    private bool m_CanUse;

    public void SetSkill(Skill skill, bool canUse = true)
    {
        base.SetSkill(skill);
        if (skill == null)
        {
            image.sprite = null;
            image.gameObject.SetActive(false);
            maskImage.sprite = image.sprite;
        }
        else
        {
            image.gameObject.SetActive(true);
            image.sprite = SkillManager.GetSkillSprite(skill.id);
            maskImage.sprite = image.sprite;
            // The usable flag is updated only for a non-null skill.
            m_CanUse = canUse;
        }
    }

    void Update()
    {
        if (skill == null) return;
        // The MP check runs before the usable check, so the overlay appears even on skills that
        // are not usable.
        noMpImage.gameObject.SetActive(skill.expendMp > skill.role.mp);//设置蓝量不足_
        if (!m_CanUse) return;
        if (skill == null) return;
        if (skill.isCooling)
        {//显示技能计时的逻辑_
            maskImage.gameObject.SetActive(true);
            // The fill is the remaining share of the cooldown. With a cooldown of 10 and cooling
            // of 4, the fill is 0.6 and the text shows 6. Ceil makes 0.2 seconds left display as
            // 1.
            maskImage.fillAmount = (skill.cooldown - skill.cooling) / skill.cooldown;
            cdText.text = Mathf.Ceil(skill.cooldown - skill.cooling).ToString();
        }
        else
        {
            maskImage.gameObject.SetActive(false);
        }
    }

}
