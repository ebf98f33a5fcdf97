/*
 * One synthesis-formula row, made of ingredient icons in formulaBox, a result icon and a
 * synthesize button. SetFormula builds the icons and their lock states. UpdateData matches the
 * ingredients against a skill list and sets hasCount, disable overlays and isCan, which
 * FormulaPlane uses to filter and sort rows. Button and icon clicks are re-raised through
 * onSynthesis and onClickSkill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// 合成公式UI界面
/// </summary>
public class SkillFormulaUI : MonoBehaviour
{
    public Transform        formulaBox;       //合成公式框
    private List<SkillImage> skillImageList = new List<SkillImage>();//技能图片数组
    public SkillImage       formulaSkill;      //合成公式技能
    public Button           formulaBtn;        //按钮 
    public SkillFormula     formula;           //合成公式

    public GameObject lockImage;    //锁定图片
    public GameObject dataImage;
    public int hasCount;          //已经拥有的个数
    public bool isLock;             //锁定
    public bool isCan;              //是否可以合成

    public SkillFormulaUIEvent onSynthesis { get; set; } = new SkillFormulaUIEvent(); //合成方法
    public SkillFormulaUIClickEvent onClickSkill { get; set; } = new SkillFormulaUIClickEvent(); //点击方法

    /// <summary>
    /// The button listener is attached in Start, so the button does nothing until this object has
    /// started.
    /// </summary>
    void Start()
    {
        formulaSkill.isShowLevel = false;
        formulaBtn.onClick.AddListener(delegate ()
        {
            onSynthesis.Invoke(formula);
        });
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdateData(List<Skill> list)
    {
        // The state is reset before the null check, so a row without a formula reads as owning
        // nothing, not craftable, with dataImage shown.
        hasCount = 0;
        dataImage.SetActive(true);
        isCan = false;
        if (formula == null) return;
        int hasHaveCount = 0;
        // A mutable copy of the ids, so that each owned skill satisfies at most one ingredient.
        // For formula [a, a, b] with owned [a, b], the second a finds nothing and is disabled,
        // giving hasCount 2 and isCan false.
        List<string> skillIdList = new List<string>();
        foreach (var value in list)
        {
            skillIdList.Add(value.id);
        }
        foreach (var value in skillImageList)
        {
            bool hasHave = false;
            for (int i=0;i<skillIdList.Count;i++)
            {
                if (value.skill.id == skillIdList[i])
                {
                    hasCount++;
                    value.isDisable = false;
                    skillIdList.RemoveAt(i);
                    hasHaveCount++;
                    hasHave = true;
                    // isCan is set only when the match count reaches the formula's length, that
                    // is, on the last needed match. This relies on there being one icon per
                    // ingredient, which SetFormula ensures.
                    if (hasHaveCount < formula.list.Count)
                    {
                        break;
                    }
                    dataImage.SetActive(false);
                    isCan = true;
                    break;

                }
            }
            if (!hasHave)
            {
                value.isDisable = true;
            }
        }
    }

    /// <summary>
    /// 设置合成公式
    /// </summary>
    /// <param name="formula"></param>
    public void SetFormula(SkillFormula formula)
    {
        // Clears the previous formula's icons so that skillImageList and formulaBox stay in step.
        formulaBox.RemoveAll();
        skillImageList = new List<SkillImage>();
        this.formula = formula;
        foreach (var value in formula.list )
        {
            SkillImage skillImage = (Instantiate(Resources.Load("UI/Image/SkillImage"), formulaBox) as GameObject).GetComponent<SkillImage>();
            skillImage.SetSkill(value);
            // Each ingredient icon's skill is given a levelOriginal of 1 after creation.
            skillImage.skill.levelOriginal = 1;
            skillImage.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            skillImage.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(value);
            skillImageList.Add(skillImage);
            skillImage.isShowLevel = false;
            skillImage.onMouseClick.AddListener(delegate (GameImage image)
            {
                SkillImage i = image as SkillImage;
                onClickSkill.Invoke(i.skill); 
            });
        }
        formulaSkill.SetSkill(formula.skill);
        // Icon locks follow the account's unlocked skills. The row's lockImage and isLock follow
        // formula.isLock instead.
        formulaSkill.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(formula.skill.id);
        formulaSkill.onMouseClick.AddListener(delegate (GameImage image)
        {
            SkillImage i = image as SkillImage;
            onClickSkill.Invoke(i.skill);
        });
        lockImage.SetActive(formula.isLock);
        isLock = formula.isLock;
    }

    #region 监听
    public class SkillFormulaUIEvent : UnityEvent<SkillFormula>
    {

    }

    public class SkillFormulaUIClickEvent : UnityEvent<Skill>
    {

    }
    #endregion

}
