using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SkillSpoilsPanel : BasePanel
{
    public SkillRectBox skillRectBoxLeft;
    public SkillRectBox skillRectBoxRight;

    public Button levelupBtn;
    public Button replaceBtn;
    public Button useBtn;
    public Button formulaBtn;
    public Button exitBtn;

    public GameObject playerSkillBox;

    public ElementBox elementBox;

    public SkillSpoilsBox skillBagBox;

    public GameObject maskSelectBox;

    public Button changeBtn;
    public Button dlevelBtn;
    public Text changeText;

    public Text deviceGoldText;
    public Text deviceLevelText;
    public Text deviceText;

    public GameObject poolBox;
    public GameObject todoBox;

    /// <summary>
    /// This is the slot chosen in skillBagBox. It stays null until a slot is clicked or SetSkill
    /// picks the first passive slot.
    /// </summary>
    private SkillSelectImage selectSkill;

    /// <summary>
    /// Holds the candidate images that SetSkill created for the current list; OperationOver removes
    /// the one an action used up.
    /// </summary>
    private List<SkillSelectImage> skillImageTodoList;


    public class SkillBagPanelEvent : UnityEvent<Skill, Skill, string>
    {

    }

    public class SkillBagPanelChangeEvent : UnityEvent
    {

    }


    public SkillBagPanelEvent onLevelup { get; set; } = new SkillBagPanelEvent();
    public SkillBagPanelEvent onReplace { get; set; } = new SkillBagPanelEvent();
    public SkillBagPanelEvent onUse { get; set; } = new SkillBagPanelEvent();
    public SkillBagPanelEvent onEnd { get; set; } = new SkillBagPanelEvent();

    public SkillBagPanelChangeEvent onChange { get; set; } = new SkillBagPanelChangeEvent();

    public SkillBagPanelChangeEvent onDeviceLevelup { get; set; } = new SkillBagPanelChangeEvent();

    public Transform todoSkillBox;
    public Transform poolSkillBox;
    /// <summary>
    /// 当前选中技能
    /// </summary>
    private SkillSelectImage selectBoxSkill;

    private string type = "";

    private void Awake()
    {
        levelupBtn.onClick.AddListener(() => {
            // Both selections must be set; UpdateBtn enables this button only when they are.
            onLevelup.Invoke(selectBoxSkill.skill, selectSkill.skill, type);
        });
        dlevelBtn.onClick.AddListener(() => {
            onDeviceLevelup.Invoke();
            UpdateDevice();
        });
        replaceBtn.onClick.AddListener(() => {
            // The slot's id becomes the candidate's index, which SkillSpoilsBox.UpdateSkill later
            // uses to place the skill in that slot.
            selectBoxSkill.skill.index = int.Parse(selectSkill.id);
            onReplace.Invoke(selectBoxSkill.skill, selectSkill.skill, type);
        });
        useBtn.onClick.AddListener(() => {
            selectBoxSkill.skill.index = int.Parse(selectSkill.id);
            onUse.Invoke(selectBoxSkill.skill, selectSkill.skill, type);
        });

        formulaBtn.onClick.AddListener(() => {

            um.OpenPanel(um.skillSynthesisPanel);

            um.skillSynthesisPanel.formulaPlane.Init(true);
            um.skillSynthesisPanel.formulaPlane.UpdateData();
        });
        skillBagBox.onClick.AddListener((SkillSelectImage value) => {
            ClearSelect();
            SelectSkill(value);
        });

        changeBtn.onClick.AddListener(() => {
            onChange.Invoke();
        });

        // A change in gold changes which candidates and upgrades can be afforded, so both are
        // checked again.
        pm.onGoldChange.AddListener(()=> {
            UpdateSelect();
            UpdateDevice();
        });
        UpdateDevice();
    }

    private void UpdateDevice()
    {
        deviceGoldText.text = pm.GetDeviceRoleLevelupGold().ToString();
        deviceLevelText.text = pm.player.deviceRole.level.ToString();
        // The upgrade button works only below level 100 and when gold covers the upgrade cost; at
        // level 100 it stays disabled whatever the gold.
        if (pm.player.deviceRole.level < 100)
        {
            dlevelBtn.interactable = pm.gold >= pm.GetDeviceRoleLevelupGold();
        }
        else
        {
            dlevelBtn.interactable = false;
        }
        changeBtn.interactable = pm.gold >= (int)pm.player.property.cardChangeGold.value;
        // ChanceLevel is called with the current level before the five star rates are read. Each
        // rate goes on its own line inside a rich-text colour tag.
        DeviceManager.ChanceLevel(pm.player.deviceRole.level);
        deviceText.text = "<color=#FFFFFF>一星" + DeviceManager.rate1.P() + "</color>\n";
        deviceText.text += "<color=#00FF3F>二星"+ DeviceManager.rate2.P() + "</color>\n";
        deviceText.text += "<color=#0023FF>三星"+ DeviceManager.rate3.P() + "</color>\n";
        deviceText.text += "<color=#CA00FF>四星"+ DeviceManager.rate4.P() + "</color>\n";
        deviceText.text += "<color=#FF9700>五星" + DeviceManager.rate5.P() + "</color>";
    }

    private void ClearSelect()
    {
        selectSkill = null;
        skillBagBox.ClearSelect();
    }

    public override void ClosePanel()
    {
        base.ClosePanel();
        // Clearing after closing leaves OpenPanel no earlier slot to reselect.
        ClearSelect();
    }

    public override void OpenPanel(object obj = null)
    {
        base.OpenPanel();
        skillRectBoxLeft.SetSkill(null);
        skillRectBoxRight.SetSkill(null);
        UpdateSkill();
        // Unity's object truth test is false for null or destroyed objects, so only a live earlier
        // slot is reselected.
        if (selectSkill)
        {
            SelectSkill(selectSkill);
        }
    }

    void OperationOver()
    {
        skillRectBoxRight.SetSkill(null);
        // Only a candidate from this panel's own list is removed and destroyed. The loop stops
        // right after Remove because the list can't be enumerated any further once it has changed.
        foreach (var s in skillImageTodoList)
        {
            if (s == selectBoxSkill)
            {
                skillImageTodoList.Remove(selectBoxSkill);
                Destroy(selectBoxSkill.gameObject);
                selectBoxSkill = null;
                break;
            }
        }
        // Once the candidate has been cleared, UpdateBtn leaves all three action buttons disabled.
        UpdateBtn();
    }

    public void LevelupSkill()
    {
        // UpdateSkill clears every slot's select flag, so the slot is reselected afterwards, and
        // selectSkill must not be null here. ReplaceSkill and UseSkill follow the same steps.
        UpdateSkill();
        SelectSkill(selectSkill);
        OperationOver();
    }

    public void ReplaceSkill(Skill skill)
    {
        UpdateSkill();
        SelectSkill(selectSkill);
        OperationOver();
    }

    public void UseSkill(Skill skill)
    {
        UpdateSkill();
        SelectSkill(selectSkill);
        OperationOver();
    }

    public void UpdateSkill()
    {
        skillBagBox.UpdateSkill();
        elementBox.Refresh();
    }

    private void SelectSkill(SkillSelectImage sbi)
    {
        // sbi must not be null; it is marked and stored before the buttons are recomputed.
        sbi.select = true;
        selectSkill = sbi;
        UpdateBtn();
    }

    void UpdateSelect()
    {
        changeText.text = pm.player.property.cardChangeGold.value.ToString();
        // In pool mode a candidate is enabled only if its price is within the player's gold: with
        // 100 gold, a skill costing 100 is enabled and one costing 120 is not.
        if (type == "pool")
        {
            foreach (var s in skillImageTodoList)
            {
                if (s.skill.gold <= Singleton<PlayerManager>.Instance.gold)
                {
                    s.enable = true;
                }
                else
                {
                    s.enable = false;
                }
            }
        }
    }

    void UpdateBtn()
    {
        levelupBtn.interactable = false;
        replaceBtn.interactable = false;
        useBtn.interactable = false;



        if (selectSkill == null)
        {
            return;
        }

        skillRectBoxLeft.SetSkill(null);
        // A locked slot shows only an unlock hint and enables no button.
        if (selectSkill.isLock)
        {
            skillRectBoxLeft.expText.text = "可获得神器解锁";
            skillRectBoxLeft.nameText.text = "";
        }
        else
        {
            skillRectBoxLeft.SetSkill(selectSkill.skill);
            if (selectSkill.skill == null)
            {
                skillRectBoxLeft.expText.text = "空的技能栏";
                skillRectBoxLeft.nameText.text = "";

                if (selectBoxSkill != null)
                {
                    // The candidate must fit the slot's group: an active slot needs an
                    // IActiveSkill, and a passive slot needs anything that is not one.
                    if ((selectSkill.name == "active" && selectBoxSkill.skill is IActiveSkill) || (selectSkill.name == "passive" && !(selectBoxSkill.skill is IActiveSkill)))
                    {
                        // An isOnly skill can't be used while GetSkillById already finds a skill
                        // with the same id.
                        if (selectBoxSkill.skill.isOnly && pm.skillCardController.GetSkillById(selectBoxSkill.skill.id) != null)
                        {
                            useBtn.interactable = false;
                        }
                        else
                        {
                            useBtn.interactable = true;
                        }
                    }
                }
            }
            else
            {
                if (selectBoxSkill != null)
                {
                    //升级 需要已经安装的技能的等级小于最大等级
                    levelupBtn.interactable = selectSkill.skill.level != selectSkill.skill.maxLevel;
                    //替换
                    if ((selectSkill.name == "active" && selectBoxSkill.skill is IActiveSkill) || (selectSkill.name == "passive" && !(selectBoxSkill.skill is IActiveSkill)))
                    {

                        // Replacing is refused for an isOnly candidate that is already owned,
                        // unless the slot itself holds that same id.
                        if (selectBoxSkill.skill.isOnly && pm.skillCardController.GetSkillById(selectBoxSkill.skill.id) != null && selectSkill.skill.id != selectBoxSkill.skill.id)
                        {
                            replaceBtn.interactable = false;
                        }
                        else
                        {
                            replaceBtn.interactable = true;
                        }
                    }
                }
            }

            if (skillRectBoxRight != null && skillRectBoxRight.skillImage != null )
            {
                if (skillRectBoxRight.skillImage.skill != null)
                {
                    // In pool mode the right-hand candidate must be affordable; if its price is
                    // above the player's gold, every action is disabled again.
                    if (type == "pool" )
                    {
                        //判断金币购买的
                        if(skillRectBoxRight.skillImage.skill.gold > Singleton<PlayerManager>.Instance.gold)
                        {
                            levelupBtn.interactable = false;
                            replaceBtn.interactable = false;
                            useBtn.interactable = false;
                        }
                    }
                }
            }
        }
    }

    public void SetSkill(List<Skill> list, string type)
    {
        // Both containers are emptied and only the one for the given type is shown; any other type
        // leaves box null and both containers hidden.
        this.type = type;
        selectBoxSkill = null;
        todoSkillBox.RemoveAll();
        poolSkillBox.RemoveAll();
        Transform box = null;
        todoBox.SetActive(false);
        poolBox.SetActive(false);

        if (type == "todo")
        {
            box = todoSkillBox;
            todoBox.SetActive(true);
        }
        if (type == "pool")
        {
            box = poolSkillBox;
            poolBox.SetActive(true);
        }
        skillRectBoxRight.SetSkill(null);
        skillImageTodoList = new List<SkillSelectImage>();
        foreach (var skill in list)
        {
            var obj = Instantiate(Resources.Load("UI/Image/SkillSelectImage"), box) as GameObject;
            var syi = obj.GetComponent<SkillSelectImage>();
            syi.transform.localPosition = Vector3.zero; 
            syi.isLock = false;
            syi.SetSkill(skill);
            // Clicking a candidate deselects the others, makes it the current candidate, shows it
            // on the right and recomputes the buttons.
            syi.onMouseClick.AddListener((GameImage value) => {
                foreach (var i in skillImageTodoList)
                {
                    i.select = false;
                }
                selectBoxSkill = value as SkillSelectImage;
                selectBoxSkill.select = true;
                skillRectBoxRight.SetSkill(selectBoxSkill.skill);
                UpdateBtn();
            });
            skillImageTodoList.Add(syi);
            if (type == "todo")
            {
                syi.ShowGold = false;
            }
            if (type == "pool")
            {
                syi.SetGold(skill.gold);
            }
        }

        // selectBoxSkill was reset above, so the first candidate is picked whenever the list has
        // entries and the player has more than zero gold.
        if (selectBoxSkill == null)
        {
            if (Singleton<PlayerManager>.Instance.gold > 0)
            {
                if (list.Count > 0)
                {
                    selectBoxSkill = skillImageTodoList[0];
                    selectBoxSkill.select = true;
                    skillRectBoxRight.SetSkill(selectBoxSkill.skill);
                }
            }
        }
        // If no slot is chosen, the first passive slot is taken, so the passive group must have at
        // least one slot.
        if (selectSkill == null)
        {
            SelectSkill(skillBagBox.passiveSkillList[0]);
        }
        UpdateBtn();
        UpdateSelect();
    }
}
