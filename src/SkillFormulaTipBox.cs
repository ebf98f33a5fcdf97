/*
 * A tooltip for a skill. Start empties the icon and the name line. SetSkill shows the icon, a line
 * with the name, level and expRate passed through P(100f), and the skill's valueTips.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///  方程项目工具提示框
/// </summary>
public class SkillFormulaTipBox : MonoBehaviour
{
    public SkillImage skillImage;
    public Text text;//名称_
    public Text text1;//描述_
    void Start()
    {
        // text1 is not cleared here, so it keeps whatever it held in the scene.
        skillImage.SetSkill("");
        text.text = "";
    }

    public void SetSkill(Skill skill)
    {
        skillImage.SetSkill(skill);
        text.text = string.Format("{0}  Lv.{1}  Exp {2}", skill.name, skill.level, skill.expRate.P(100f));
        text1.text = skill.valueTips;
    }
}
