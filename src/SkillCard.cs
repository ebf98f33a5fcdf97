/*
 * Fills a skill card's name, explanation and image. The name's level counter depends on which
 * setter is called and on the skill's maxLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillCard : MonoBehaviour
{
    public Text cardNameText;
    public Text explainText;
    public SkillImage skillImage;

    /// <summary>
    /// The level comes from AccountManager. An unlocked skill at level 2 with maxLevel 5 shows Name
    /// (2 / 5), and a locked one shows (0 / 5).
    /// </summary>
    public void SetSkillByPlayer(string id)
    {
        Skill skill = SkillManager.GetSkill(id,1);
        if (Singleton<AccountManager>.Instance.HasUnlockSkill(id))
        {
            // Ids containing C or S show only the name, with no counter.
            if (id.Contains("C") || id.Contains("S"))
            {
                cardNameText.text = skill.fullName ?? "";
            }
            else if (skill.maxLevel == int.MaxValue)
            {
                cardNameText.text = skill.fullName + " (" + Singleton<AccountManager>.Instance.GetUnlockSkillLevel(id) + " / 1)";
            }
            else
            {
                cardNameText.text = skill.fullName + " (" + Singleton<AccountManager>.Instance.GetUnlockSkillLevel(id) + " / " + skill.maxLevel + ")";
            }
        }
        else
        {
            
            if (id.Contains("C") || id.Contains("S"))
            {
                cardNameText.text = skill.fullName ?? "";
            }
            else if (skill.maxLevel == int.MaxValue)
            {
                cardNameText.text = skill.fullName + " (0 / 1)";
            }
            else
            {
                cardNameText.text = skill.fullName + " (0 / " + skill.maxLevel + ")";
            }
        }
        explainText.text = skill.valueTips;
        skillImage.SetSkill(skill);
    }
    /// <summary>
    /// A null skill blanks the card. With buy set, only the name and tips are shown. Otherwise the
    /// skill's own level is shown against maxLevel unless maxLevel is int.MaxValue.
    /// </summary>
    public void SetSkill(Skill skill,bool buy = false)
    {
        if(skill == null)
        {
            cardNameText.text = "";
            explainText.text = "";
            skillImage.SetSkill("");
            return;
        }
        if (buy)
        {
            cardNameText.text = skill.fullName;
            explainText.text = skill.valueTips;
        }
        else
        {
            if (skill.maxLevel == int.MaxValue)
            {
                cardNameText.text = skill.fullName ?? "";
            }
            else
            {
                cardNameText.text = skill.fullName + " (" + skill.level + " / " + skill.maxLevel + ")";
            }
            explainText.text = skill.valueTips;
        }
        skillImage.SetSkill(skill);
    }
}
