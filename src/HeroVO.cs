/// <summary>
/// Save record for a hero. The experience is kept as a string.
/// </summary>
[System.Serializable]
public class HeroVO
{
    /** 角色ID **/
    public string id;
    /** 角色等级 **/
    public int level;
    /** 角色经验 **/
    public string exp;
    /** 角色次数 **/
    public int talentCountExtra;
    /** 角色技能 **/
    public string skill;

}
