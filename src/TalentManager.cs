/*
 * Builds a static list of talents from the TalentImage components under the hero panel's talent
 * plane and decides whether a talent can be learned. TalentState checks four things in order:
 * required talents, the summed skill level of talents sharing its attribute, whether its own skill
 * reached maxLevel, and whether the hero has talent points. Any requirement failure returns
 * Condition before the later checks are reached.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class TalentManager
{
    /// <summary>
    /// Static and only appended to, so each construction adds another copy of every talent;
    /// GetTalent returns the first match.
    /// </summary>
    public static List<Talent> talentList = new List<Talent>();

    public TalentManager()
    {
        // Reads the talent plane once, so talents added to it later are not picked up.
        foreach (TalentImage talentImage in MonoSingleton<UIManager>.Instance.heroPanel.talentPlane.gameObject.GetComponentsInChildren<TalentImage>())
        {
            Talent talent = new Talent();
            talent.id = talentImage.ID;
            talent.maxLevel = talentImage.maxLevel;
            talent.requireTalent = talentImage.require;
            talent.attribute = talentImage.attribute;
            talent.attributeLevel = talentImage.attributeLevel;
            talentList.Add(talent);
        }
    }

    public static Talent GetTalent(string value)
    {
        foreach (Talent talent in talentList)
        {
            // Returns null when no talent has that id.
            if (talent.id == value)
                return talent;
        }
        return null;
    }

    public static TalentCondition TalentState(string id)
    {
        Talent talent = GetTalent(id);
        if (talent == null)
            Debug.Log("没有天赋：  " + id);
        bool requirementsMet = true;
        // Entries combine with AND, and the alternatives inside one entry combine with OR. For
        // example, a:2||b:1 and c:3 need either a at 2 or b at 1, and also c at 3.
        if (talent.requireTalent.Length != 0)
        {
            foreach (string requirement in talent.requireTalent)
            {
                List<TalentRequireData> talentRequireDataList = new List<TalentRequireData>();
                foreach (string alternative in requirement.Split(new string[1]
                {
          "||"
                }, StringSplitOptions.None))
                {
                    TalentRequireData talentRequireData = new TalentRequireData();
                    talentRequireData.id = alternative.Split(':')[0];
                    // Each alternative must be id:level with an integer level, or the indexing or
                    // int.Parse throws.
                    talentRequireData.level = int.Parse(alternative.Split(':')[1]);
                    talentRequireDataList.Add(talentRequireData);
                }
                int failedCount = 0;
                foreach (TalentRequireData talentRequireData in talentRequireDataList)
                {
                    Talent requiredTalent = GetTalent(talentRequireData.id);
                    // An unknown required id counts as a failed alternative.
                    if (requiredTalent == null)
                    {
                        ++failedCount;
                    }
                    else
                    {
                        Skill skill = requiredTalent.skill;
                        // Requirements compare levelOriginal, while the attribute total below sums
                        // level.
                        if (skill == null || skill.levelOriginal < talentRequireData.level)
                            ++failedCount;
                    }
                }
                // The group fails only when every alternative failed, e.g. 2 alternatives with
                // failedCount == 2.
                if (failedCount == talentRequireDataList.Count)
                    requirementsMet = false;
            }
        }
        string attribute = talent.attribute;
        int attributeTotal = 0;
        // The total includes this talent's own skill, since it is in the list as well.
        foreach (Talent other in TalentManager.talentList)
        {
            if (other != null && other.skill != null && attribute == other.attribute)
                attributeTotal += other.skill.level;
        }
        if (talent.attributeLevel > attributeTotal)
            requirementsMet = false;
        // Condition takes priority over Maxed, Can and Count.
        if (!requirementsMet)
            return TalentCondition.Condition;
        Skill ownSkill = talent.skill;
        // A talent without a skill is never Maxed.
        if ((ownSkill == null ? 0 : (ownSkill.levelOriginal >= talent.maxLevel ? 1 : 0)) != 0)
            return TalentCondition.Maxed;
        // Can when the hero has at least one talent point, otherwise Count.
        return Singleton<PlayerManager>.Instance.hero.talentCount >= 1 ? TalentCondition.Can : TalentCondition.Count;
    }
}
