/*
 * Drives a talent tree panel. Start finds every TalentImage child, subscribes to its mouse-up, and
 * refreshes all images and lines. Clicking an image stores it as current, marks only that one as
 * selected, shows the talent's name and tips, and sets the upgrade button from the image's canUp.
 * Upgrade raises onUpgrade with the shown talent and then redraws the same image. Reset only
 * raises onReset. OpenTalentBox switches among three boxes, swapping button sprites and tweening
 * their x positions.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class TalentPlane : MonoBehaviour
{
    public Button talent1Btn;
    public Button talent2Btn;
    public Button talent3Btn;

    public GameObject talent1Box;
    public GameObject talent2Box;
    public GameObject talent3Box;

    public GameObject tipsBox;

    public Text talentNameText;
    public Text talentValueText;

    public Button upgradeBtn;
    public Button resetBtn;
    public Text talentCountText;
    public Sprite HuoSp;
    public Sprite BingSp;
    public Sprite LeiSp;
    public Sprite MaoxianSp;
    public Sprite ChongwuSp;
    public Sprite MorenSp;
    public TalentImage currentTalentImage;
    /// <summary>
    /// This array is filled once in InitTalentBox. UpdateTalent uses its own fresh lookup instead.
    /// </summary>
    private TalentImage[] tis;
    void Start()
    {
        talentNameText.text = "";
        talentValueText.text = "";
        InitTalentBox();
        
        upgradeBtn.onClick.AddListener(UpgradeClickHandle);
        resetBtn.onClick.AddListener(ResetClickHandle);
        UpdateTalent();
    }
    /// <summary>
    /// A value of 1 to 3 opens that box. Any other value leaves all three boxes hidden, with
    /// default sprites and every button tweening to -29.54.
    /// </summary>
    private void OpenTalentBox(int value)
    {
        talent1Box.SetActive(false);
        talent2Box.SetActive(false);
        talent3Box.SetActive(false);

        talent1Btn.GetComponent<Image>().sprite = MorenSp;
        talent2Btn.GetComponent<Image>().sprite = MorenSp;
        talent3Btn.GetComponent<Image>().sprite = MorenSp;

        // DOAnchorPosX tweens the anchored x over 0.2 seconds. The chosen button below is given a
        // second tween to a different x.
        talent1Btn.GetComponent<RectTransform>().DOAnchorPosX(-29.54f, 0.2f);
        talent2Btn.GetComponent<RectTransform>().DOAnchorPosX(-29.54f, 0.2f);
        talent3Btn.GetComponent<RectTransform>().DOAnchorPosX(-29.54f, 0.2f);

        switch (value)
        {
            case 1:
                talent1Box.SetActive(true);
                UpdateTalent();
                talent1Btn.GetComponent<Image>().sprite = HuoSp;
                talent1Btn.GetComponent<RectTransform>().DOAnchorPosX(1.150024f, 0.2f);
                break;
            case 2:
                talent2Box.SetActive(true);
                UpdateTalent();
                talent2Btn.GetComponent<Image>().sprite = BingSp;
                talent2Btn.GetComponent<RectTransform>().DOAnchorPosX(1.150024f, 0.2f);
                break;
            case 3:
                talent3Box.SetActive(true);
                UpdateTalent();
                talent3Btn.GetComponent<Image>().sprite = LeiSp;
                talent3Btn.GetComponent<RectTransform>().DOAnchorPosX(1.150024f, 0.2f);
                break;
        }
    }
    private void InitTalentBox()
    {
        // By default GetComponentsInChildren skips inactive objects, so images under boxes that
        // are hidden at this point are not wired.
        tis = GetComponentsInChildren<TalentImage>();
        foreach (TalentImage item in tis) {
            item.enable = true;
            item.onMouseUp.AddListener(TalentImageClickHandle);
        }
    }
    private void TalentImageClickHandle(GameImage image)
    {
        currentTalentImage = image as TalentImage;
        TalentImage ti = image as TalentImage;
        ShowTalentHandle(ti);
    }
    Talent talent;
    private void ShowTalentHandle(TalentImage ti)
    {
        foreach(TalentImage item in tis)
        {
            // Every marker is cleared first, so only the clicked image shows as selected.
            item.selectImage.gameObject.SetActive(false); 
        }
        ti.selectImage.gameObject.SetActive(true);
        talent = TalentManager.GetTalent(ti.id);
        // The player's own copy of the skill is preferred. Otherwise a fresh level-1 skill is made
        // and initialised before its tips are read.
        Skill skill = Singleton<PlayerManager>.Instance.GetSkill(talent.id);
        talentNameText.text = SkillManager.GetSkillName(talent.id);
        if(skill != null)
        {
            talentValueText.text = skill.valueTips;
        }
        else
        {
            skill = SkillManager.GetSkill(talent.id, 1);
            skill.Init();
            talentValueText.text = skill.valueTips;
        }
        if (skill is IActiveSkill)
        {
            talentNameText.text += " <color=#FF7140>(主动技能)</color>";
        }
        // Condition, False and Count disable upgrading and Can enables it. Any other value leaves
        // the button as it was for the last selection.
        if (ti.canUp == TalentCondition.Condition || ti.canUp == TalentCondition.False || ti.canUp == TalentCondition.Count)
        {
            upgradeBtn.interactable = false;
        }
        if(ti.canUp == TalentCondition.Can)
        {
            upgradeBtn.interactable = true;
        }
    }
    public void UpdateTalent()
    {
        
        // This local array shadows the tis field and holds only the children that are active now.
        TalentImage[] tis = GetComponentsInChildren<TalentImage>();
        TalentLine[] talentLines = GetComponentsInChildren<TalentLine>();
        foreach (TalentImage item in tis)
        {
            item.UpdateTalent();
        }
        foreach (TalentImage item in tis)
        {
            item.UpdateTalent();
        }
        // The lines are refreshed after the images.
        foreach (TalentLine line in talentLines)
        {
            line.UpdateData();
        }
        
    }
    private void OnEnable()
    {
        
    }
    /// <summary>
    /// Nothing happens until a talent has been shown. After the listeners run, the same image is
    /// shown again so the text and button reflect their changes.
    /// </summary>
    private void UpgradeClickHandle()
    {
        if (talent != null)
        {
            onUpgrade.Invoke(talent);
            ShowTalentHandle(currentTalentImage);
        }
    }
    private void ResetClickHandle()
    {
        onReset.Invoke();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// The upgrade button raises this event with the shown talent, and the reset button raises
    /// onReset with no arguments.
    /// </summary>
    public TalentPlaneEvent onUpgrade { get; set; } = new TalentPlaneEvent();
    public class TalentPlaneEvent : UnityEvent<Talent> { }
    public TalentResetEvent onReset { get; set; } = new TalentResetEvent();
    public class TalentResetEvent : UnityEvent { }
}
