/*
 * Runs two selection steps in order: which card skills to keep, then which pets to keep. A phase
 * event whose list is empty skips its panel and moves straight on. Otherwise the event opens the
 * panel. When a panel exits, the items that were not selected are removed and the next phase
 * starts. The skill step leads to mm.Phase_InheritPet, and the pet step leads to mm.Phase_Prewar.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
using UnityEngine.UI;

public class InheritMediator : Mediator
{
    void Start()
    {
        // The listeners below are added after this call, so a phase event raised during it does
        // not reach them.
        onInitComplete.Invoke(this);
        mm.onPhaseInheritSkill.AddListener((value) =>
        {
            if(pm.skillCardController.skillList.Count == 0)
            {
                // With no skills to choose from, the pet phase is started and this panel is closed
                // without being shown.
                mm.Phase_InheritPet();
                um.ClosePanel(um.inheritSkillPanel);
            }
            else
            {
                um.OpenPanel(um.inheritSkillPanel);
            }
        });
        mm.onPhaseInheritPet.AddListener((value) =>
        {
            if (pm.petList.Count == 0)
            {
                mm.Phase_Prewar();
                um.ClosePanel(um.inheritPetPanel);
            }
            else
            {
                um.OpenPanel(um.inheritPetPanel);
            }
        });
        // Skills are matched against the returned list with ==, so a kept skill must be the same
        // object that is held in skillList.
        um.inheritSkillPanel.onExit.AddListener((List<Skill> list) =>
        {
            //根据返回的列表，在技能列表中删除不在返回列表中的技能
            int passiveIndex = 0;
            int activeIndex = 0;
            // Kept skills are renumbered 0, 1, 2 in list order, each row on its own; i-- keeps the
            // next item from being skipped after a removal.
            for(int i = 0;i< pm.skillCardController.skillList.Count; i++)
            {
                Skill s = pm.skillCardController.skillList[i];
                bool b = false;
                foreach(Skill s1 in list)
                {
                    if(s == s1)
                    {
                        b = true;
                        s.index = s is IActiveSkill ? activeIndex++ : passiveIndex++;
                        break;
                    }
                }
                if (!b)
                {
                    pm.skillCardController.RemoveSkill(s);
                    i--;
                }
            }
            // Listeners are notified once, after every removal and renumbering is done, and they
            // receive the controller's Code.
            pm.skillCardController.onUpdate.Invoke(pm.skillCardController.Code);
            mm.Phase_InheritPet();
            um.ClosePanel(um.inheritSkillPanel);
        });
        um.inheritPetPanel.onExit.AddListener((List<Pet> list) =>
        {
            for(int i = 0;i < pm.petList.Count; i++)
            {
                Pet pet = pm.petList[i];
                bool b = false;
                // The kept pets come from the panel's petListBox.petSelectList. The list argument
                // is not read here.
                foreach(PetShowImage pe in um.inheritPetPanel.petListBox.petSelectList)
                {
                    if(pet == pe.pet)
                    {
                        b = true;
                        pet.SetBattlePosition(Vector2.zero);
                        break;
                    }
                }
                if (!b)
                {
                    // RemovePet takes an array. The i-- makes the pet that shifts into slot i get
                    // checked on the next pass.
                    pm.RemovePet(new Pet[] { pet });
                    i--;
                }
                else
                {
                    // Each kept pet is reset to level 1 with no experience, and its battle
                    // position is set to zero.
                    pet.level = 1;
                    pet.exp = 0;
                }
            }
            // The whole remaining pet list is broadcast once, after the loop has finished.
            pm.onPetPositionChange.Invoke(pm.petList.ToArray());
            mm.Phase_Prewar();
            um.ClosePanel(um.inheritPetPanel);
        });
    }
}
