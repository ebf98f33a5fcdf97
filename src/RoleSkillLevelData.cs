/// <summary>
/// One skill tier: the skill id, skill level, 1-based order, and the role level limit that unlocks
/// it.
/// </summary>
public class RoleSkillLevelData {

    public string id;
    public int level;
    public int order;
    public int limit;
}
