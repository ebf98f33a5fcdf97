/*
 * A talent tree node. On Awake it copies the inspector ID into id, and on Start it loads its
 * sprite by that id. UpdateTalent refreshes the level text and tints the image by the talent's
 * state from TalentManager. ExecuteInEditMode makes Awake and Start run in the editor too.
 * TalentRequireData holds one id and level pair parsed by TalentLine.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TalentImage : GameImage
{
    public int maxLevel;

    public string[] require;

    public Image zdbg;

    public Image bdbg;

    public Image selectImage;

    public string ID;
    string _id;
    public string attribute;

    public int attributeLevel;

    /// <summary>
    /// Setting id shows zdbg and hides bdbg.
    /// </summary>
    public string id
    {
        set
        {
            _id = value;
            zdbg.gameObject.SetActive(true);
            bdbg.gameObject.SetActive(false);
        }
        get
        {
            return _id;
        }
    }

    protected override void Awake()
    {
        base.Awake();

        // Assigns through the setter, so zdbg and bdbg are reset at the same time.
        id = ID;

    }

    // Use this for initialization
    void Start()
    {
        // Relies on the id set in Awake, which comes from ID in the inspector.
        image.sprite = Resources.Load<Sprite>("Image/Talent/" + _id);
        editorTextId.gameObject.SetActive(false);
    }

    public List<TalentLine> lines;

    public TalentCondition canUp;

    // Update is called once per frame
    void Update()
    {
    }

    public Image maskImage;

    public Text levelText;

    public Text editorTextId;

    /// <summary>
    /// An empty id greys the node and returns before any lookup.
    /// </summary>
    public void UpdateTalent()
    {
        if (string.IsNullOrEmpty(id))
        {
            image.color = Color.gray;
            return;
        }
        var t = TalentManager.GetTalent(id);
        if(t == null)
        {
            Debug.Log(id);
        }
        // When there is no skill, the level part of the text shows 0.
        var talent = t.skill;
        if (talent == null)
        {
            if (t == null)
            {
                throw new System.ArgumentNullException("TalentManager-Null:" + id);
            }
            // A maxLevel above 99999 is shown as ∞, as in "0/∞". Otherwise the text reads like
            // "2/5" for level 2 of 5.
            if (t.maxLevel > 99999)
            {
                levelText.text = "0/∞";
            }
            else
            {
                levelText.text = "0/" + t.maxLevel;
            }
        }
        else
        {
            // The node's attribute and attributeLevel are copied into the skill on every refresh.
            talent.attribute = attribute;
            talent.attributeLevel = attributeLevel;
            if (t.maxLevel > 99999)
            {
                levelText.text = talent.level + "/∞";
            }
            else
            {
                levelText.text = talent.level + "/" + t.maxLevel;
            }
        }
        canUp = TalentManager.TalentState(id);

        // Recovery runs before the tinting below.
        Recovery();

        // Active tints the image yellow, Condition grey, and Can and Count white. Any other state
        // keeps the color as it is after Recovery.
        if (canUp == TalentCondition.Active)
        {
            image.color = Color.yellow;
        }

        if (canUp == TalentCondition.Condition)
        {
            image.color = Color.gray;
        }
        if (canUp == TalentCondition.Can)
        {
            image.color = Color.white;
        }
        if (canUp == TalentCondition.Count)
        {
            image.color = Color.white;
        }

    }
}

/// <summary>
/// One requirement: a talent id and the minimum level it needs.
/// </summary>
class TalentRequireData
{
    public string id;
    public int level;
}
