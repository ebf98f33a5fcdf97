/*
 * Card effect holding one random level-1 skill, drawn at construction from SkillManager.card1List.
 * Enabling adds it to the player's main skill controller, and disabling asks for its removal.
 */
using UnityEngine;

public class LearnSkillCardCommand : CardCommand
{
    private SkillController skillController
    {
        get
        {
            return Singleton<PlayerManager>.Instance.skillController;
        }
    }
    
    public Skill skill;
    public LearnSkillCardCommand ()
    {
        // The skill is drawn once per command, so every enable adds the same skill id.
        string id = SkillManager.card1List[Random.Range(0, SkillManager.card1List.Count)];
        skill = SkillManager.GetSkill(id, 1);
    }

    bool GetSkillData()
    {
        return true;
    }
    private bool _enabled;
    public override bool enabled
    {
        get
        {
            return _enabled;
        }
        set
        {
            this._enabled = value;
            if (this._enabled)
            {
                skillController.AddSkill(skill);
            }
            else
            {
                skillController.RemoveSkill(skill);
            }
        }
    }
}
