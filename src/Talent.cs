/// <summary>
/// Talent data record; skill is fetched by id from the player's skillTalentController on every
/// read, never cached.
/// </summary>
public class Talent
{
    public string id;
    public int maxLevel;
    public string[] requireTalent;
    public string requireLevel;
    public string attribute;
    public int attributeLevel;

    public Skill skill
    {
        get
        {
            return Singleton<PlayerManager>.Instance.skillTalentController.GetSkillById(this.id);
        }
    }
}
