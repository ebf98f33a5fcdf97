/*
 * Lets the player mark skills to keep, at most skillInheritCount of them, and only among skills
 * unlocked on the account. A click on a slot first shows it on skillCard through SetSkill, then
 * toggles that slot's Selection. OpenPanel refreshes each slot's isLock from the account and
 * resets both texts. The exit button closes the panel and invokes onExit with every selected
 * skill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class InheritSkillPanel : BasePanel
{
    public InheritSkillPanelEvent onExit { get; set; } = new InheritSkillPanelEvent();
    public class InheritSkillPanelEvent : UnityEvent<List<Skill>> { }


    public SkillSpoilsBox skillSpoilsBox;

    public Text selectText;
    public Text expText;

    public Button exitBtn;

    public SkillCard skillCard;
    /// <summary>
    /// Slot last shown by SetSkill; the click handler toggles the Selection of this slot, which
    /// SetSkill has just set to the clicked one.
    /// </summary>
    private SkillSelectImage currentSbi;

    private void Start()
    {
        skillSpoilsBox.UpdateSkill();

        skillSpoilsBox.onClick.AddListener(delegate (SkillSelectImage sbi)
            {
                // SetSkill returns at once on null, so a click on an empty slot changes nothing.
                if (sbi.skill == null)
                {
                    SetSkill(null);
                }
                else
                {
                    skillSpoilsBox.ClearSelect();
                    SetSkill(sbi);


                    // Only a new selection is capped: with a cap of 3 and 3 already selected,
                    // clicking an unselected slot returns here, while clicking a selected one goes
                    // on and toggles it off.
                    if (currentSbi.Selection == false)
                    {
                        if (skillSpoilsBox.GetSelectionCount >= Singleton<PlayerManager>.Instance.player.property.skillInheritCount.value)
                        {
                            return;
                        }
                    }

                    // A locked skill can be neither selected nor deselected, though the card still
                    // shows it because SetSkill ran first.
                    if (Singleton<AccountManager>.Instance.HasUnlockSkill(sbi.skill.id) == false)
                    {
                        return;
                    }
                    currentSbi.Selection = !currentSbi.Selection;


                    selectText.text = string.Format("{0} / {1}", skillSpoilsBox.GetSelectionCount, Singleton<PlayerManager>.Instance.player.property.skillInheritCount.value);
                }
            }
        );

        SetSkill(null);

        exitBtn.onClick.AddListener(delegate ()
            {
                ClosePanel();
                List<Skill> list = new List<Skill>();
                // Passive skills are collected before active ones, so onExit receives them in that
                // order.
                foreach (SkillSelectImage item in skillSpoilsBox.passiveSkillList)
                {
                    if (item.Selection)
                    {
                        list.Add(item.skill);
                    }
                }
                foreach (SkillSelectImage item in skillSpoilsBox.activeSkillList)
                {
                    if (item.Selection)
                    {
                        list.Add(item.skill);
                    }
                }
                onExit.Invoke(list);
            }
        );

        selectText.text = string.Format("{0} / {1}", skillSpoilsBox.GetSelectionCount, Singleton<PlayerManager>.Instance.player.property.skillInheritCount.value);
    }

    public override void OpenPanel(object obj = null)
    {
        base.OpenPanel(obj);
        SetSkill(null);

        foreach (SkillSelectImage item in skillSpoilsBox.passiveSkillList)
        {
            if (item != null && item.skill != null)
            {
                // isLock is true exactly when the account has not unlocked the skill; empty slots
                // are skipped.
                item.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(item.skill.id);
            }
        }
        foreach (SkillSelectImage item in skillSpoilsBox.activeSkillList)
        {
            if (item != null && item.skill != null)
            {
                item.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(item.skill.id);
            }
        }

        expText.text = string.Format("你可以保留{0}个已解锁的技能", Singleton<PlayerManager>.Instance.player.property.skillInheritCount.value);
        selectText.text = string.Format("{0} / {1}", skillSpoilsBox.GetSelectionCount, Singleton<PlayerManager>.Instance.player.property.skillInheritCount.value);
    }

    /// <summary>
    /// For a non-null slot, records it as current and sets its select flag. If the slot holds a
    /// skill, fills the card title with name, level and expRate to two decimals, e.g. "Name Lv.3
    /// Exp 0.46" for 0.456. The title then ends with a red not-unlocked or white unlocked tag in
    /// rich-text color markup.
    /// </summary>
    private void SetSkill(SkillSelectImage sbi)
    {
        if (sbi == null)
        {
            return;
        }

        currentSbi = sbi;

        if (sbi != null)
        {
            sbi.select = true;
            if (sbi.skill != null)
            {
                skillCard.SetSkill(sbi.skill);

                skillCard.cardNameText.text = string.Format("{0} Lv.{1}  Exp {2}\n", sbi.skill.name, sbi.skill.level, sbi.skill.expRate.ToString("f2"));
                if (!Singleton<AccountManager>.Instance.HasUnlockSkill(sbi.skill.id))
                {
                    skillCard.cardNameText.text += "<color=#ff0000>(未解锁)</color>";
                }
                else
                {
                    skillCard.cardNameText.text += "<color=#ffffff>(已解锁)</color>";
                }
            }
        }
        else
        {
            skillCard.SetSkill(null);
        }
    }

}
