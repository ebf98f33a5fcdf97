/*
 * Shows one pet's details. ClickPetImage or SetPet sets currentPet and the model. UpdatePet then
 * fills the stat texts, star row, animation and skill slots from that model. Pressing a skill icon
 * opens a tip box built from the skill's level tiers, and any left mouse release hides it. Both
 * lock buttons and the level-up button raise events that carry currentPet, and UpdateLock switches
 * which lock button is visible from currentPet.isLock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BigInteger = System.Numerics.BigInteger;
using UnityEngine.Events;

public class PetPropertyBox : BasePetBox
{
    public class PetPropertyBoxEvent : UnityEvent<Pet> { }
    public PetPropertyBoxEvent onLevelUp { get; set; } = new PetPropertyBoxEvent();

    public PetPropertyBoxEvent onLock { get; set; } = new PetPropertyBoxEvent();

    public Text petNameText;
    public Text petPropertyText;

    public Transform skillListBox;
    public Text battleText;
    public Text petPropertyText2;


    public Text attackText;
    public Text defenseText;
    public Text hpText;
    public Text speedText;
    public Text levelText;
    public AnimeImage animeImage;

    public Object star;
    public Transform starBox;
    public Text battleTypeText;

    public Image jzImage;
    public Image ycImage;

    public Button tipBtn;
    public GameObject tipBox;
    public Button tipExitBtn;

    public GameObject petBox;

    public Pet currentPet;

    public PetShowImage currentPetImage;

    public Text goldText;

    public Button upLevelBtn;


    public GameObject petSkillTipBox;
    public Text petSkillTipText;
    public PetSkillImage petSkillTipImage;

    public Text petSkillTipName;
    public ContentSizeFitter petSkillSizeFitter;
    public ContentSizeFitter contentSizeFitter1;
    public ContentSizeFitter contentSizeFitter2;
    public ContentSizeFitter contentSizeFitter3;

    public VerticalLayoutGroup group;

    public PetSkillImage uniqueSkillTipImage;

    public PetModel model;

    public Button lockBtn;
    public Button unlockBtn;

    public List<PetSkillImage> petSkillImageList;
    void Start()
    {
        // Texts start empty so nothing stale shows before a pet is set.
        petNameText.text = "";
        petPropertyText.text = "";
        petPropertyText2.text = "";
        battleText.text = "";

        petSkillTipName.text = "";
        petSkillTipText.text = "";

        // Both buttons raise the same onLock event. UpdateLock runs after the listeners return, so
        // the visible button follows any change they made to isLock.
        lockBtn.onClick.AddListener(() =>
        {
            onLock.Invoke(currentPet);
            UpdateLock();
        });
        unlockBtn.onClick.AddListener(() =>
        {
            onLock.Invoke(currentPet);
            UpdateLock();
        });

        upLevelBtn.onClick.AddListener(() =>
        {
            onLevelUp.Invoke(currentPet);
        });

        // Each skill slot starts empty and opens the tip with the suffix on when pressed. A press
        // on an empty slot passes null, which the handler ignores.
        foreach (var item in petSkillImageList)
        {
            item.SetSkill(null, null);
            item.onMouseDown.AddListener((RoleSkillData value) =>
            {
                PetSkillMonseDownHandle(value, true);
            });
        }

        tipBtn.onClick.AddListener(() =>
        {
            tipBox.gameObject.SetActive(true);
        });

        tipExitBtn.onClick.AddListener(() =>
        {
            tipBox.gameObject.SetActive(false);
        });
    }
    /// <summary>
    /// Fills the tip for one skill. The model field must already be set, because tier limits are
    /// compared with model.level. value decides whether a red level suffix is appended to the skill
    /// name.
    /// </summary>
    void PetSkillMonseDownHandle(RoleSkillData data, bool value)
    {
        if (data == null)
        {
            return;
        }
        petSkillTipBox.SetActive(true);
        petSkillTipImage.SetSkill(data, model as PetModel);
        var s = SkillManager.GetSkill(data.id, 1);
        // The tiers are walked in order. Each tier whose limit the model has reached sets
        // levelOriginal to that tier's level and marks the skill as maxed. The first tier not yet
        // reached stops the walk. At index 0 the skill is still locked. Later, the level drops
        // back by one and the suffix names the next unlock. For example, with tiers (limit 1,
        // level 1) and (limit 50, level 2) and model level 30, levelOriginal ends at 2 - 1 = 1.
        for (int i = 0; i < data.list.Count; i++)
        {
            var d = data.list[i];
            if (d.limit > model.level)
            {
                if (i == 0)
                {
                    s.levelOriginal = d.level;
                    if (value)
                    {
                        petSkillTipName.text = SkillManager.GetSkillName(data.id) +
                        "\n<color=#FF0000>(" + d.limit + "级解锁技能)</color>";
                    }
                    else
                    {
                        petSkillTipName.text = SkillManager.GetSkillName(data.id);
                    }
                    break;
                }
                if (value)
                {
                    petSkillTipName.text = SkillManager.GetSkillName(data.id) +
               "\n<color=#FF0000>(" + d.limit + "级解锁" + d.level + "级)</color>";
                }
                else
                {
                    petSkillTipName.text = SkillManager.GetSkillName(data.id);
                }
                s.levelOriginal = d.level - 1;
                break;
            }
            else
            {
                s.levelOriginal = d.level;
                if (value)
                {
                    petSkillTipName.text = SkillManager.GetSkillName(data.id) +
                        "\n<color=#FF0000>(满级)</color>";
                }
                else
                {
                    petSkillTipName.text = SkillManager.GetSkillName(data.id);
                }
            }
        }
        // valueTips is read only after levelOriginal is set, so the text matches the computed
        // level.
        petSkillTipText.text = s.valueTips;




        // The inner fitters resize first, then the group, then the outer fitters. This way each
        // outer box measures children that have already been resized, instead of the heights from
        // the previous tip.
        contentSizeFitter1.SetLayoutVertical();
        contentSizeFitter2.SetLayoutVertical();
        group.SetLayoutVertical();

        group.CalculateLayoutInputVertical();

        petSkillSizeFitter.SetLayoutVertical();
        contentSizeFitter3.SetLayoutHorizontal();
        contentSizeFitter3.SetLayoutVertical();

    }

    void Update()
    {
        // A release anywhere closes the tip, including the release that ends the press that opened
        // it.
        if (Input.GetMouseButtonUp(0))
        {
            petSkillTipBox.SetActive(false);
        }

        // The layout is recomputed every frame so the tip box keeps up with text changes.
        group.SetLayoutVertical();

        group.CalculateLayoutInputVertical();

        petSkillSizeFitter.SetLayoutVertical();
    }
    private void OnDisable()
    {
        // Clearing currentPet means that, after the panel reopens, clicking the same pet is not
        // skipped by the early return in ClickPetImage.
        currentPet = null;
    }
    private void OnEnable()
    {
        foreach (var item in petList)
        {
            item.gameObject.SetActive(true);
        }
    }
    public void ClickPetImage(PetShowImage p)
    {
        // currentPetImage is updated even when the same pet is clicked again, so UpdateLock
        // refreshes the image that was clicked last.
        currentPetImage = p;
        if (p.pet == currentPet)
        {
            return;
        }

        // Only the clicked entry stays selected.
        foreach (var item in petList)
        {
            item.select = false;
        }
        p.select = true;
        SetPet(p.pet);
    }
    public void SetPet(Pet pet)
    {
        currentPet = pet;
        UpdateLock();
        if (pet == null)
        {
            SetPetModel(null);
        }
        else
        {
            // A null model hides the detail box and animation instead of filling them.
            SetPetModel(pet.model as PetModel);
        }
    }
    public void SetPetModel(PetModel model)
    {
        this.model = model;
        if (model != null)
        {
            UpdatePet();
            petBox.gameObject.SetActive(true);
            animeImage.gameObject.SetActive(true);
        }
        else
        {
            petBox.gameObject.SetActive(false);
            animeImage.gameObject.SetActive(false);
        }
    }

    void UpdateLock()
    {
        if (currentPet)
        {
            if (currentPet.isLock)
            {
                lockBtn.gameObject.SetActive(true);
                unlockBtn.gameObject.SetActive(false);
            }
            else
            {
                lockBtn.gameObject.SetActive(false);
                unlockBtn.gameObject.SetActive(true);
            }
        }
        // The list image's lock mark is refreshed even when currentPet is null.
        if (currentPetImage)
        {
            currentPetImage.UpdatePetLock();
        }
    }

    int GetBattlePetCount()
    {
        int count = 0;
        foreach (var item in petList)
        {
            if (item.pet.isFight)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Every display here is derived from model, so calling this again after stats change redraws
    /// them.
    /// </summary>
    public void UpdatePet()
    {
        if (model == null)
        {
            return;
        }
        petNameText.text = model.name;
        levelText.text = model.level.ToString();
        jzImage.gameObject.SetActive(model.isMeleeAttack);
        ycImage.gameObject.SetActive(!model.isMeleeAttack);
        animeImage.ResetImage();
        animeImage.runAnime.url = "Stage/Role/Pet/" + model.id;
        // The animation runs at half the model's animation speed.
        animeImage.runAnime.animeSpeed = model.animeData.speed / 2;

        animeImage.Run(AnimeRunType.DOWN);
        attackText.text = model.property.attack.bigValue.Counting();
        // A speed of 0 is shown as 0 and never divided. Otherwise the value shown is 1 divided by
        // the speed with two decimals: for example, 0.5 gives 2.00.
        speedText.text = (model.property.attackSpeed.value == 0 ? "0" : (1f / model.property.attackSpeed.value).ToString("f2"));
        defenseText.text = model.property.defense.value.ToString();
        hpText.text = model.property.maxHP.bigValue.ToString();
        // Old stars are removed before one is created per grade, so stars do not pile up across
        // pets.
        starBox.RemoveAll();
        for (int i = 0; i < model.grade; i++)
        {
            Instantiate(star, starBox.transform);
        }
        battleTypeText.text = model.isMeleeAttack ? "近战" : "远程";



        // The first column joins one line per stat, each value wrapped by S. A speed of 0 prints
        // one line saying the pet cannot attack. Ranged pets also get a line for the ball's
        // rebound count.
        string text = "";
        text += ("攻击:  " + S(model.property.attack.bigValue.Counting()) + "\n");

        if (model.property.attackSpeed.value == 0)
        {
            text += "无法攻击\n";
        }
        else
        {
            if (model.isMeleeAttack)
            {
                text += "近战攻击\n";
                text += ("攻击速度:  " + S((1f / model.property.attackSpeed.value).ToString("f2")) + "\n");
            }
            else
            {
                text += "扔球攻击\n";
                text += ("攻击速度:  " + S((1f / model.property.attackSpeed.value).ToString("f2")) + "\n");
                text += ("弹射次数:  " + S(model.property.ballLife.value) + "\n");

            }

        }
        text += ("暴击率:  " + S(model.property.criticalChance.value.P(100)) + "\n");
        text += ("暴击伤害:  " + S(model.property.criticalDamage.value.P(100)) + "\n");
        text += ("物理伤害:  " + S(model.property.physicalAttack.value.P(100)) + "\n");
        text += ("火焰伤害:  " + S(model.property.fireAttack.value.P(100)) + "\n");
        text += ("冰霜伤害:  " + S(model.property.iceAttack.value.P(100)) + "\n");
        text += ("闪电伤害:  " + S(model.property.thunderAttack.value.P(100)) + "\n");
        text += ("额外获得治疗:  " + S(model.property.beCure.value.P(100)) + "\n");
        petPropertyText.text = text;

        text = "";
        text += ("生命值:  " + S(model.property.maxHP.bigValue) + "\n");
        text += ("生命恢复:  " + S(model.property.cureHP.value) + "\n");
        // The property must be a PetProperty for this cast to succeed.
        text += ("重生时间:  " + S(((PetProperty)model.property).reviveTime.value) + "\n");
        text += ("防御力:  " + S(model.property.defense.value) + "\n");
        text += ("格挡率:  " + S(model.property.blockRate.value.P(100)) + "\n");
        text += ("格挡值:  " + S(model.property.blockValue.value.P(100)) + "\n");
        text += ("物理抗性:  " + S(model.property.physicalResistance.value.P(100)) + "\n");
        text += ("火焰抗性:  " + S(model.property.fireResistance.value.P(100)) + "\n");
        text += ("冰霜抗性:  " + S(model.property.iceResistance.value.P(100)) + "\n");
        text += ("闪电抗性:  " + S(model.property.thunderResistance.value.P(100)) + "\n");
        text += ("可接敌数:  " + S(model.property.beAttackedCount.value) + "\n");
        petPropertyText2.text = text;

        // All skill slots are cleared first, so slots past the model's skill count show nothing.
        // The model must not have more skills than there are slots.
        for (int i = 0; i < petSkillImageList.Count; i++)
        {
            petSkillImageList[i].SetSkill(null, null);
        }
        for (int i = 0; i < model.skillList.Count; i++)
        {
            petSkillImageList[i].SetSkill(model.skillList[i], model);
        }
    }

    string SP(float v)
    {
        return string.Format("<color=#ffffff>{0}%</color>", v * 100);
    }
    /// <summary>
    /// Wraps any value in a white rich-text color tag.
    /// </summary>
    string S(object v)
    {
        return string.Format("<color=#ffffff>{0}</color>", v);
    }
}
