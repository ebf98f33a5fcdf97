/*
 * Fills the name, level/experience and tip texts for one skill, or blanks them when it is given
 * null.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillRectBox : MonoBehaviour
{
    public SkillImage skillImage;
    public Text nameText;
    public Text expText;
    public Text tipText;

    public void SetSkill(Skill skill)
    {
        skillImage.SetSkill(skill);
        if (skill == null)
        {
            nameText.text = "";
            expText.text = "";
            tipText.text = "";
        }
        else
        {
            nameText.text = skill.fullName;
            // At or above maxLevel only the level is shown. Otherwise expRate is printed with two
            // decimals, so level 3 with 0.456 reads "Lv.3 Exp.0.46".
            if (skill.level >= skill.maxLevel)
            {
                expText.text = string.Format("Lv.{0} Max", skill.level);
            }
            else
            {
                expText.text = string.Format("Lv.{0} Exp.{1}", skill.level, skill.expRate.ToString("f2"));
            }
            
            tipText.text = skill.valueTips;
        }
    }
}
