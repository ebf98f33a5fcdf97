/*
 * A selection area for combining skills by a formula. SetFormula shows the target skill and
 * enables only bag skills whose id appears in the formula's list. Clicks on enabled skills toggle
 * them in selectList, capped at the formula's entry count. After each change, TestFormula rebuilds
 * skillList from the selection, passes it to the formula display, and enables the enter button
 * only while that display's dataImage is hidden. Enter raises onSynthesis with the chosen skills
 * and the formula's target skill.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 技能公式
/// </summary>
public class SkillSynthesisPlane : MonoBehaviour
{
    public SynthesisPlaneEvent onSynthesis { get; set;} = new SynthesisPlaneEvent();

    public class SynthesisPlaneEvent : UnityEngine.Events.UnityEvent<List<Skill> , Skill> {}
    
    /// <summary>
    /// 公式数据UI
    /// </summary>
    public SkillFormulaUI skillFormulaUI;
    
    /// <summary>
    /// 背包技能列表
    /// </summary>
    public SkillSpoilsBox skillBagBox;
    
    /// <summary>
    /// 进入祭坛
    /// </summary>
    public Button enterBtn;
    
    /// <summary>
    /// 公式提示
    /// </summary>
    public SkillFormulaTipBox skillFormulaTipBox;

    public SkillCard skillCard;

    /// <summary>
    /// Rebuilt by each TestFormula call; the enter button passes whatever list the last test
    /// produced.
    /// </summary>
    private List<Skill> skillList;

    private List<SkillSelectImage> selectList = new List<SkillSelectImage>();
    
    private void Start()
    {
        skillBagBox.onClick.AddListener((value =>
        {
            if (value.skill == null) return;
            if (!value.enable) return;
            // Clicking an already selected skill deselects it. Returning straight after Remove
            // stops the foreach from continuing over the changed list.
            foreach (var VARIABLE in selectList)
            {
                if (value == VARIABLE)
                {
                    VARIABLE.select = false;
                    selectList.Remove(VARIABLE);
                    TestFormula();
                    return;
                } 
            }
            // New picks are refused once the selection count equals the number of entries in the
            // formula.
            if(selectList.Count >= skillFormulaUI.formula.list.Count) return;
            value.select = true;
            selectList.Add(value);
            TestFormula();
        }));
        
        enterBtn.onClick.AddListener(() =>
        {
            onSynthesis.Invoke(skillList , skillFormulaUI.formula.skill );
            selectList = new List<SkillSelectImage>();
        });
    }

    private void OnDisable()
    {
        // Reset on disable so the plane starts with no picks when it is shown again.
        selectList = new List<SkillSelectImage>();
    }

    private void OnEnable()
    {
        // Clears the bag's selection state and disables enter before TestFormula recomputes from
        // the current selection.
        skillBagBox.ClearSelect();
        skillBagBox.ClearSelection();
        enterBtn.interactable = false;
        TestFormula();
    }

    public void SetFormula(SkillFormula formula)
    {
        skillCard.SetSkill(formula.skill , false);
        // Each bag skill is disabled first and re-enabled only on an id match, so the same loop
        // body runs for both the passive and active lists.
        foreach (var VARIABLE in skillBagBox.passiveSkillList)
        {
            VARIABLE.enable = false;
            foreach (var formulaVARIABLE in formula.list)
            {
                if (VARIABLE.skill !=null && VARIABLE.skill.id == formulaVARIABLE)
                {
                    VARIABLE.enable = true;
                    break;
                }
            }
        }
        foreach (var VARIABLE in skillBagBox.activeSkillList)
        {
            VARIABLE.enable = false;
            foreach (var formulaVARIABLE in formula.list)
            {
                if (VARIABLE.skill !=null && VARIABLE.skill.id == formulaVARIABLE)
                {
                    VARIABLE.enable = true;
                    break;
                }
            }
        }
        skillFormulaUI.SetFormula(formula);
    }

    private void TestFormula()
    {
        skillList = new List<Skill>();
        foreach (var VARIABLE in selectList)
        {
            skillList.Add(VARIABLE.skill);
        }
        skillFormulaUI.UpdateData(skillList);
        // Enter is clickable only while dataImage is inactive; the formula UI sets that from the
        // list it was given.
        enterBtn.interactable = !skillFormulaUI.dataImage.activeSelf;
    }
}
