/*
 * Battle HUD that holds the score, mission, boss health, progress bars and skill slots. Awake
 * forwards the boss and exit buttons as events and caches the boss health bar's width and
 * transform. It also collects the PlayerSkillImage children, so that clicks on unlocked slots
 * raise onUseSkill. UpdateSkill refills those slots from a skill list and marks locked ones with
 * their unlock level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BattleUIPanel : BasePanel
{
    public Text scoreText;
    public Text missionText;
    public GameObject goldBox;
    //怪物
    public Transform bossHpBox;
    public Text bossName;
    public Image bossHpImg;
    public GameObject progressBox;
    public Image progressImg;
    public Image mpProgressImg;
    public Image expProgressImg;
    public Image hpProgressImg;
    public Text mpText;
    public Text expText;
    public Text hpText;
    public Text levelText;
    public Text countdownText;
    public GameObject killBox;
    public Text killText;
    public Image expImage;
    public Button bossBtn;
    public Button exitBtn;
    public Text bossTime;
    public Text lifeText;
    public Dropdown selectBallDropdown;

    public GameObject skillBox;

    public float imgWidth;
    public RectTransform bossHpImgRectTransform;
    public Button shootBtn;
    public Button levelupBtn;
    public Text levelupNeedText;

    public Button startBattleBtn;

    public PlayerSkillImage[] skillImageList;

    List<BallChangeData> m_BallChangeDatas = new List<BallChangeData>();

    public BattleUIPanelEvent onBossBtn { get; set; } = new BattleUIPanelEvent();
    public BattleUIPanelEvent onExitBtn { get; set; } = new BattleUIPanelEvent();
    public BattleUIPanelEvent onHeroBtn { get; set; } = new BattleUIPanelEvent();
    public BattleUIChangeBallEvent onChangeBall { get; set; } = new BattleUIChangeBallEvent();
    public BattleUIUseSkillEvent onUseSkill { get; set; } = new BattleUIUseSkillEvent();

    private void Awake()
    {
        bossBtn.onClick.AddListener(() =>
        {
            onBossBtn.Invoke();
        });
        exitBtn.onClick.AddListener(() =>
        {
            onExitBtn.Invoke();
        });

        // imgWidth records the bar's width as laid out at Awake, before anything else resizes it.
        imgWidth = bossHpImg.GetComponent<RectTransform>().sizeDelta.x;
        bossHpImgRectTransform = bossHpImg.GetComponent<RectTransform>();
        // Forces the score text's parent layout to rebuild immediately instead of later in the
        // frame, so its size is correct from the start.
        LayoutRebuilder.ForceRebuildLayoutImmediate(scoreText.transform.parent.GetComponent<RectTransform>());

        // GetComponentsInChildren without includeInactive skips inactive children, so only skill
        // images active at Awake get click listeners.
        skillImageList = GetComponentsInChildren<PlayerSkillImage>();

        for (int i = 0; i < skillImageList.Length; i++)
        {
            skillImageList[i].onMouseClick.AddListener((image) =>
            {
                // The lock flag is read at click time, so a lock set later by UpdateSkill takes
                // effect without rewiring.
                if ((image as PlayerSkillImage).isLock)
                {
                    return;
                }
                onUseSkill.Invoke(image as SkillImage);
            });
        }
    }
    private void UpdateDropDownItem(List<string> showNames)
    {
        // Options are rebuilt from scratch; showNames needs at least one entry for the caption
        // line below.
        selectBallDropdown.options.Clear();
        Dropdown.OptionData tempData;
        for (int i = 0; i < showNames.Count; i++)
        {
            tempData = new Dropdown.OptionData();
            tempData.text = showNames[i];
            selectBallDropdown.options.Add(tempData);
        }
        selectBallDropdown.captionText.text = showNames[0];
    }

    public void UpdateSkill(List<Skill> skills)
    {
        // Clears every slot first, so slots beyond the new list stay empty.
        foreach (var i in skillImageList)
        {
            i.SetSkill("");
        }


        // skills must not outnumber the slots. Example: with 4 slots and 3 skills, slots 0 to 2
        // are filled and slot 3 stays cleared.
        for (int i = 0; i < skills.Count; i++)
        {
            var skillImage = skillImageList[i];
            skillImage.SetSkill(skills[i], true);
            if (skills[i].isLock)
            {
                skillImage.isLock = true;
                // Example: an unlockLevel of 5 shows the text 5级.
                skillImage.lockText.text = string.Format("{0}级", skills[i].unlockLevel);
            }
            else
            {
                // Set explicitly so that a slot locked by an earlier call does not stay locked.
                skillImage.isLock = false;
            }
        }

    }

    void Update()
    {

    }

    public class BattleUIPanelEvent : UnityEvent { }

    public class BattleUIChangeBallEvent : UnityEvent<string> { }

    public class BattleUIUseSkillEvent : UnityEvent<SkillImage> { }
}
