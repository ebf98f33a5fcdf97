/*
 * Parses a skill spec "id:levels:limits" into one RoleSkillLevelData per comma-separated level.
 * GetData picks the tier unlocked at a given level.
 */
using System.Collections.Generic;

public class RoleSkillData {

    public string code;
    public string id;
    public List<RoleSkillLevelData> list = new List<RoleSkillLevelData>();
    public RoleSkillData(string data) {
        this.code = data;
        string[] skillChunk = data.Split(':');
        string[] levelChunk = skillChunk[1].Split(',');
        string[] limitChunk = skillChunk[2].Split(',');
        // Creates one tier per level entry, numbered from 1, and limitChunk must have at least as
        // many entries. For example, "S1:1,2:1,10" gives tiers (1,1) and (2,10).
        for (int i = 0; i < levelChunk.Length; i++) {
            RoleSkillLevelData level = new RoleSkillLevelData();
            level.id = skillChunk[0];
            this.id = level.id;
            level.order = i + 1;
            level.level = int.Parse(levelChunk[i]);
            level.limit = int.Parse(limitChunk[i]);
            this.list.Add(level);
        }
    }

    public RoleSkillLevelData GetData(int value) {

        RoleSkillLevelData level = null;
        foreach (RoleSkillLevelData rsld in this.list) {
            // Returns the last tier in list order whose limit is reached, or null if none is. With
            // limits 1,10, a value of 5 yields the first tier.
            if (value >= rsld.limit) {
                level = rsld;
            }
        }
        return level;
    }
}
