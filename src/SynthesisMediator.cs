/*
 * A mediator that wires the synthesis panels to game logic in Start, then raises onInitComplete.
 * Pet synthesis goes to pm.SynthesisPet, and leaving that panel closes it and advances the mission
 * phase. Choosing a skill formula loads it into the synthesis plane. Confirming removes the
 * selected skills, creates the target skill and gives it their summed experience. It then places
 * the skill in a free active or passive slot and switches from the synthesis panel to the skill
 * spoils panel.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;


using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// 祭坛类
/// </summary>
public class SynthesisMediator : Mediator
{

    private void Start()
    {
        InitPanelEvent();
        // Raised after all listeners are attached, so whoever handles it sees the panels already
        // wired.
        onInitComplete.Invoke(this);
    }

    /// <summary>
    /// 界面事件初始化
    /// </summary>
    private  void InitPanelEvent()
    {
        //宠物合成
        um.petSynthesisPanel.onSynthesisPet.AddListener((Pet[] pets) => { pm.SynthesisPet(pets); });
        //宠物合成面板退出
        um.petSynthesisPanel.exitBtn.onClick.AddListener((() =>
        {
            um.ClosePanel(um.petSynthesisPanel);
            mm.Phase_MissionComplete();
        }));
        //技能合成
        um.skillSynthesisPanel.onSynthesis.AddListener((SkillFormula skillFormula) =>
        {
            um.skillSynthesisPanel.synthesisPlane.SetFormula(skillFormula);
        });
          //技能图鉴合成
        pm.onSynthesisSkillComplete.AddListener((SkillFormula value) =>
        {
            um.skillSpoilsPanel.UpdateSkill();
        });
        //技能合成
        um.skillSynthesisPanel.synthesisPlane.onSynthesis.AddListener(
            (List<Skill>  list , Skill skill)=>
            {
                // Experience of every consumed skill is summed first, then granted to the result
                // in one call, a new one each time (the formula's own skill stays at level 1).
                skill = SkillManager.GetSkill(skill.id);
                // BigInteger cannot overflow as experience accumulates. For example, consuming
                // skills that provide 100 and 250 gives 350.
                BigInteger exp = 0;
                foreach (var VARIABLE in list)
                {
                    exp += VARIABLE.provideExp;
                    // Removing consumed skills before the empty-slot query lets a freed slot be
                    // chosen for the new skill.
                    Singleton<PlayerManager>.Instance.skillCardController.RemoveSkill(VARIABLE);
                }
                // The index comes from the empty-slot query matching the skill's kind and must be
                // set before AddSkill.
                if (skill.isActive)
                {
                    skill.index =  Singleton<PlayerManager>.Instance.skillCardController.GetActiveEmptyIndex();
                }
                else
                {
                    skill.index =  Singleton<PlayerManager>.Instance.skillCardController.GetPassiveEmptyIndex();
                }
                skill.AddExp(exp);
                Singleton<PlayerManager>.Instance.skillCardController.AddSkill(skill);
                um.skillSpoilsPanel.UpdateSkill();
                // Both lists are refreshed so the consumed skills disappear from the spoils panel
                // and from the synthesis bag.
                um.skillSynthesisPanel.synthesisPlane.skillBagBox.UpdateSkill();
                um.OpenPanel(um.skillSpoilsPanel);
                um.ClosePanel(um.skillSynthesisPanel);
            });
    }
}
