/*
 * Serializable skill snapshot: GetVO copies id, level, exp as text, index and isLock from a Skill,
 * and the Parse overloads go to and from JSON through JsonUtility.
 */
using UnityEngine;
using System;
[System.Serializable]
public class SkillVO
{
    /** ID **/
    public string id;
    /** 等级 **/
    public int level;
    /** 熟练度 **/
    public string exp;
    /** 位置 **/
    public int index;
    /** 锁定 **/
    public bool isLock;
    
    public static SkillVO GetVO(Skill skill)
    {
        return new SkillVO()
        {
            id = skill.id,
            level = skill.level,
            exp = skill.exp.ToString(),
            index = skill.index,
            isLock = skill.isLock,
        };
    }

    public static string Parse(Skill skill)
    {
        return JsonUtility.ToJson(GetVO(skill));

    }
    public static string Parse(SkillVO vo)
    {
        return JsonUtility.ToJson(vo);

    }

    /// <summary>
    /// Returns a new SkillVO filled from the JSON fields whose names match.
    /// </summary>
    public static SkillVO Parse(string code)
    {
        return JsonUtility.FromJson<SkillVO>(code);
    }
}
