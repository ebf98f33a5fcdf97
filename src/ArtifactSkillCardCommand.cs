/// <summary>
/// Wraps one level-1 skill chosen by the constructor's value; enabling hands it to the player's
/// artifact skill controller, and disabling asks that controller to remove it.
/// </summary>
public class ArtifactSkillCardCommand : CardCommand
{
    private SkillController skillController
    {
        get
        {
            return Singleton<PlayerManager>.Instance.skillArtifactController;
        }
    }
	public Skill skill;
    private bool _enabled;
    public ArtifactSkillCardCommand (int value)
    {
        string id;
        // The thresholds choose the id: 2 or less takes the first id, 3 the second, 4 the third,
        // and 5 or more the last.
        if(value <= 2)
        {
            id = "7013";
        }
        else if(value <= 3)
        {
            id = "7019";
        }
        else if (value <= 4)
        {
            id = "7007";
        }
        else
        {
            id = "7003";
        }
        skill = SkillManager.GetSkill(id, 1);
    }

	public override bool enabled {
		get {
			return _enabled;
		}
		set {
			this._enabled = value;
			if (this._enabled) {
                skillController.AddSkill(skill);
			} else {
                skillController.RemoveSkill(skill);
			}
		}
	}
}
