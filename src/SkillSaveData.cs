/*
 * Holds a skill's id and level and converts them to and from one comma-joined code.
 */
using System;

/// <summary>
/// 技能保存参数类
/// </summary>
public class SkillSaveData
{
    public string id;
    public int level;
    public string code
    {
        get
        {
            // For example, id "a1" with level 3 yields "a1,3".
            return id + "," + level;
        }
        set
        {
            // Null or empty input leaves id and level unchanged.
            if (!string.IsNullOrEmpty(value))
            {
                var s = value.Split(',');
                id = s[0];
                level = int.Parse(s[1]);
            }
        }
    }
}
