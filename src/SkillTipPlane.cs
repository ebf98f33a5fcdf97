/*
 * Fills a skill tooltip and forces its nested layout to resize. The layout pass runs immediately
 * and again 0.02 seconds later, and the tooltip hides on a left click.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillTipPlane : MonoBehaviour
{
    public Text nameText;
    public Text expText;
    public SkillImage skillImage;

    public ContentSizeFitter sizeFitter1;
    public ContentSizeFitter sizeFitter2;
    public ContentSizeFitter sizeFitter3;
    public ContentSizeFitter sizeFitter4;

    public VerticalLayoutGroup group;
    public VerticalLayoutGroup group1;
    public void SetSkill(Skill skill)
    {
        nameText.text = SkillManager.GetSkillName(skill.id) + " (Lv. " + skill.level + ")";
        expText.text = skill.valueTips;
        skillImage.SetSkill(skill);
        UpdateLayout();
        if (onec)
        {
            return;
        }
        // Invoke finds the method by its name string, so renaming UpdateLayout breaks this call.
        // While onec is false, every call schedules the second pass.
        Invoke("UpdateLayout", 0.02f);
    }
    /// <summary>
    /// Inner fitters and groups are laid out before sizeFitter4, so the outer size uses the inner
    /// results.
    /// </summary>
    private void UpdateLayout()
    {
        sizeFitter1.SetLayoutHorizontal();
        sizeFitter2.SetLayoutVertical();

        group1.SetLayoutVertical();
        group1.CalculateLayoutInputVertical();

        sizeFitter3.SetLayoutVertical();

        group.SetLayoutVertical();
        group.CalculateLayoutInputVertical();

        sizeFitter4.SetLayoutHorizontal();
        sizeFitter4.SetLayoutVertical();
    }

    bool onec = false;
    // Update is called once per frame
    void Update()
    {
        // A left click anywhere hides the tooltip.
        if (Input.GetMouseButtonDown(0))
        {
            gameObject.SetActive(false);
        }
    }
}
