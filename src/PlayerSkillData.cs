/*
 * A row that shows one player skill. SetSkill hides the icon's level badge, fills the name and
 * "Lv." text and keeps the skill reference for later use.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主角技能数据
/// </summary>
public class PlayerSkillData : MonoBehaviour
{
    public SkillImage skillImage;//技能画面_
    public Text skillName;//技能名称_
    public Text skillLevel;//技能等级_
    public GameImage tipBtn;//按钮显示技能数值信息_
    public Skill skill;//技能-数据_
    //设置技能_
    public void SetSkill(Skill skill)
    {
        skillImage.isShowLevel = false;
        skillImage.SetSkill(skill);
        // skill must be non-null here, because its name and level are read directly.
        skillName.text = skill.name;
        skillLevel.text = "Lv. " + skill.level;
        this.skill = skill;
    }
    void Start()
    {

    }

    void Update()
    {

    }
}
