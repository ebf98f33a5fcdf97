/*
 * Holds one role's model data read from an XML element: the id, name and grade attributes, plus
 * the Transform, Move, Anime, Attack, Defense, Property and Skills child nodes kept for subclasses
 * to read. The constructor then runs Init, which builds the two skill controllers and the mp
 * controller, and Refresh, an empty hook here. FixedUpdate advances those controllers each step,
 * and setting level pushes the value into property and re-runs Refresh through UpdateLevel.
 */
using System.Numerics;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using UnityEngine;

public class TransformData
{
    public float scale;

}

public class AnimeData
{
    public float speed;

    public string type = "";
}

public class BaseRoleModel
{
    public Role role;

    public Property property;

    public SkillController skillController;
    public SkillController skillEquipController;

    /// <summary>
    /// 蓝条控制器
    /// </summary>
    public MpController mpController;

    /// <summary>
    /// Per-id extra amounts, summed by SetSkillExtra.
    /// </summary>
    public Dictionary<string, int> skillExtra = new Dictionary<string, int>();

    public List<RoleLimit> immuneList = new List<RoleLimit>();

    public string name;

    /// <summary>
    /// 当前等级
    /// </summary>
    private int m_Level = 1;

    public string id;

    public int grade;

    /// <summary>
    /// 是否用来射击
    /// </summary>
    public bool canShoot = false;

    public bool isMeleeAttack = false;

    public AnimeData animeData;

    public TransformData transformData;

    public XmlNode transformXml;

    public XmlNode moveXml;

    public XmlNode animeXml;

    public XmlNode propertyXml;

    public XmlNode attackXml;

    public XmlNode defenseXml;

    public XmlNode skillXml;

    protected XmlElement xmlElement;

    /// <summary>
    /// xmlElement may be null; then the attribute and node fields keep their defaults, and the Get
    /// helpers must not be called.
    /// </summary>
    public BaseRoleModel(Property property, XmlElement xmlElement = null)
    {
        this.xmlElement = xmlElement;
        this.property = property;

        if (xmlElement != null)
        {
            id = GetString("id");
            name = GetString("name");
            grade = GetInt("grade");
            transformXml = xmlElement.SelectSingleNode("Transform");
            moveXml = xmlElement.SelectSingleNode("Move");
            animeXml = xmlElement.SelectSingleNode("Anime");
            attackXml = xmlElement.SelectSingleNode("Attack");
            defenseXml = xmlElement.SelectSingleNode("Defense");
            propertyXml = xmlElement.SelectSingleNode("Property");
            skillXml = xmlElement.SelectSingleNode("Skills");
        }

        // Init and Refresh are virtual and run from this constructor, so a subclass override runs
        // before that subclass's own constructor body.
        Init();
        Refresh();
    }

    protected virtual void Init()
    {
        skillController = new SkillController(this);
        mpController = new MpController(this);
        skillEquipController = new SkillController(this);
    }

    public void SetSkillExtra(string id, int value)
    {
        // Example: SetSkillExtra("a", 2) then SetSkillExtra("a", 3) leaves 5.
        if(!skillExtra.ContainsKey(id))
        {
            skillExtra.Add(id, value);
            return;
        }
        skillExtra[id] += value;
    }

    public virtual void FixedUpdate()
    {
        skillController.Update();
        skillEquipController.Update();
        // mpController is null-checked but the two skill controllers are not, so an Init override
        // must still create them.
        if (mpController != null)
        {
            mpController.Update();
        }
    }

    protected virtual void Refresh()
    {

    }

    public virtual void UpdateLevel()
    {
        Refresh();
    }

    /// <summary>
    /// 当前等级
    /// </summary>
    public int level
    {
        set
        {
            // Every set runs UpdateLevel and Refresh, even when the value is unchanged; property
            // must be non-null here.
            m_Level = value;
            property.level = value;
            UpdateLevel();
        }
        get
        {
            return m_Level;
        }
    }

    /// <summary>
    /// Base rule: each level needs 1 exp. Subclasses can override it.
    /// </summary>
    public virtual BigInteger GetNeedExp(int value)
    {
        return 1;
    }

    protected string GetString(string value)
    {
        // XmlElement.GetAttribute returns an empty string, not null, for a missing attribute.
        return xmlElement.GetAttribute(value);
    }

    protected float GetFloat(string value)
    {
        // A missing or empty attribute reads as 0. Text that is not a number throws, and parsing
        // uses the invariant culture.
        if (string.IsNullOrEmpty(xmlElement.GetAttribute(value)))
        {
            return 0;
        }
        return float.Parse(xmlElement.GetAttribute(value), CultureInfo.InvariantCulture);
    }

    protected int GetInt(string value)
    {
        // Same empty-to-0 rule as GetFloat; int.Parse throws on non-numeric or out-of-range text
        // and, given no culture, uses the current one.
        if (string.IsNullOrEmpty(xmlElement.GetAttribute(value)))
        {
            return 0;
        }
        return int.Parse(xmlElement.GetAttribute(value));
    }
}
