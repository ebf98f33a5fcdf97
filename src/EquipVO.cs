/// <summary>
/// Serializable equipment record; attributes and both skill entries are kept as plain strings.
/// </summary>
[System.Serializable]
public class EquipVO
{
    /** ID **/
    public string id;
    /** 部位 **/
    public int parts;
    /** 品质 **/
    public int grade;
    /** 等级 **/
    public int level;
    /** 属性 **/
    public string attributes;
    /** 进阶技能 **/
    public string promoteSkill;
    /** 装备技能 **/
    public string equipSkill;
}

[System.Serializable]
public class EquipsVO
{
    /// <summary>
    /// JsonUtility cannot read a bare JSON array, so equipment lists travel wrapped in this field.
    /// </summary>
    public EquipVO[] list;
}
