/*
 * A skill picture with a gold price box, a selection highlight and a selected mark. Each flag's
 * setter stores the value and shows or hides its GameObject, so writing through the property keeps
 * the visuals in step with the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillSelectImage : SkillImage
{
    public GameObject goldBox;
    public Text goldText;
    bool m_ShowGold;

    public bool ShowGold
    {
        get { return m_ShowGold; }
        set
        {
            m_ShowGold = value;
            goldBox.SetActive(value);
        }
    }

    /// <summary>
    /// Also makes the gold box visible.
    /// </summary>
    public void SetGold(int value)
    {
        goldText.text = value.ToString();
        ShowGold = true;
    }

    public GameObject selectionObject;
    public GameObject selectObject;

    bool m_Selection;

    /// <summary>
    /// This flag is separate from select: it drives selectionObject, not selectObject.
    /// </summary>
    public bool Selection
    {
        get { return m_Selection; }
        set
        {
            m_Selection = value;
            selectionObject.SetActive(value);
        }
    }

    bool m_Selected;

    public bool select
    {
        get { return m_Selected; }
        set
        {
            m_Selected = value;
            selectObject.SetActive(value);
        }
    }
}
