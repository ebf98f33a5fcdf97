/*
 * Shows a player's stats, skill lists and exp/mp bars. SetPlayer stores the player, builds both
 * stat texts, empties every skill box and refills some of them from the player's skill
 * controllers. After that, Update reads the stored player each frame to scale the exp and mp bars
 * against widths captured by Init. The skill tip is hidden on enable, on disable and on any left
 * click, and it is shown again by a skill row's tip button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PropertyPlane : MonoBehaviour
{
    public Text text;
    public Text text1;
    public Text text2;
    public Text text3;
    public Text text4;
    public Text goldText;
    public Text skillListText;
    public GameObject artifactSkillBox;//法宝技能列表
    public GameObject activeSkillBox;
    public GameObject talentSkillBox;
    public GameObject passiveSkillBox;
    public GameObject equipSkillBox;
    public GameObject abilitySkillBox;
    public GameObject eyeSkillBox;//妖眼技能列表
    public GameObject testSkillBox;
    public RectTransform expRect;
    public RectTransform mpRect;
    public Text expText;
    public Text mpText;
    /// <summary>
    /// This is the full bar width read once from expRect. Zero means it has not been captured yet,
    /// and Update calls Init when it sees zero.
    /// </summary>
    private float m_ExpWidth;
    private float m_MpWidth;

    public Button upgradeBtn;
    public Text needGoldText;
    public Button promotionBtn;
    public SkillTipPlane skillTip;
    public ContentSizeFitter csf01;
    public ContentSizeFitter csf0;
    public ContentSizeFitter csf1;
    public ContentSizeFitter csf2;
    public ContentSizeFitter csf3;
    public ContentSizeFitter csf4;
    private Player player;
    /// <summary>
    /// This prefab is instantiated once per skill row. CreateSkill casts it with as GameObject and
    /// then reads a PlayerSkillData component from it.
    /// </summary>
    public Object playerSkillDataPreb;
    /// <summary>
    /// The stat texts and skill rows are built only here, so they change only when this is called
    /// again. Update refreshes the bars alone.
    /// </summary>
    public void SetPlayer(Player player)
    {
        this.player = player;
        string str = "";
        str += Extension.L("PropertyPlane1") + ": " + S(player.level) + "\n";
        str += Extension.L("PropertyPlane2") + ": " + S(player.hp.Counting()) + "/" + S(player.hpMax.Counting()) + "\n";
        // Mana is cast to int, so 37.8 shows as 37.
        str += Extension.L("PropertyPlane3") + ": " + S((int)player.mp) + "/" + S(player.mpMax) + "\n";
        str += Extension.L("PropertyPlane4") + ": " + S(player.property.attack.bigValue.Counting()) + "\n";
        str += Extension.L("PropertyPlane5") + ": " + S(player.property.physicalAttack.value.P(100f)) + "\n";
        str += Extension.L("PropertyPlane6") + ": " + S(player.property.fireAttack.value.P(100f)) + "\n";
        str += Extension.L("PropertyPlane7") + ": " + S(player.property.iceAttack.value.P(100f)) + "\n";
        str += Extension.L("PropertyPlane8") + ": " + S(player.property.thunderAttack.value.P(100f)) + "\n";
        // Attack speed is shown with two decimals, so 1.5 shows as 1.50.
        str += Extension.L("PropertyPlane9") + ": " + S(player.property.attackSpeed.value.ToString("f2")) + "\n";
        str += Extension.L("PropertyPlane10") + ": " + S(player.property.ballLife.value) + "\n";
        str += Extension.L("PropertyPlane11") + ": " + S(player.property.criticalChance.value.P(100f)) + "\n";
        str += Extension.L("PropertyPlane12") + ": " + S(player.property.criticalDamage.value.P(100f)) + "\n";
        str += Extension.L("PropertyPlane13") + ": " + S(player.property.reducesCooldown.value.P(100f)) + "\n";
        text2.text = str;

        str = "";
        // Unlike the block above, these labels are literal strings and are not passed through
        // Extension.L.
        str += "回复生命: " + S(player.property.cureHP.value) + "\n";
        str += "回复魔法: " + S(player.property.cureMP.value) + "\n";
        str += "法力吸取: " + S(player.property.suckMP.value) + "\n";
        str += "生命吸取: " + S(player.property.suckHP.value) + "\n";
        str += "能量消耗减少: " + S(player.property.reducesMPConsume.value.P(100f)) + "\n";
        str += "金币额外获取: " + S(player.property.gainGold.value.P(100f)) + "\n";
        str += "防御: " + S(player.property.defense.value) + "\n";
        str += "格挡率: " + S(player.property.blockRate.value.P(100f)) + "\n";
        str += "格挡值: " + S(player.property.blockValue.value.P(100f)) + "\n";
        str += "物理抗性: " + S(player.property.physicalResistance.value.P(100f)) + "\n";
        str += "火焰抗性: " + S(player.property.fireResistance.value.P(100f)) + "\n";
        str += "冰霜抗性: " + S(player.property.iceResistance.value.P(100f)) + "\n";
        str += "闪电抗性: " + S(player.property.thunderResistance.value.P(100f)) + "\n";
        text4.text = str;

        // The skill list text is emptied here and is not refilled anywhere in this method.
        skillListText.text = "";
        // Destroy takes effect at the end of the frame, so the old rows still exist while the new
        // ones are added below.
        foreach (Transform item in artifactSkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        foreach(Transform item in activeSkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        foreach(Transform item in passiveSkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in equipSkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in abilitySkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in eyeSkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in talentSkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in testSkillBox.transform)
        {
            Destroy(item.gameObject);
        }
        
        // Adds a row under d and wires its tip button to open skillTip for that row's skill.
        void CreateSkill(Transform d,Skill skill)
        {
            PlayerSkillData psd = (Instantiate(playerSkillDataPreb, d) as GameObject).GetComponent<PlayerSkillData>();
            psd.SetSkill(skill);
            psd.tipBtn.onMouseClick.AddListener((v) =>
            {
                skillTip.gameObject.SetActive(true);
                skillTip.SetSkill(psd.skill);
            });
        }
        
        // Locked skills are skipped for the artifact, skill and card controllers. Equip and
        // ability skills are added without an isLock check.
        foreach (Skill skill in player.skillArtifactController.skillList)
        {
            if (!skill.isLock)
            {
                CreateSkill(artifactSkillBox.transform, skill);
            }
        }
        foreach(Skill skill in player.skillController.skillList)
        {
            if (!skill.isLock)
            {
                Transform trans;
                // Skills from both the skill and card controllers are sorted into the active or
                // passive box by SkillManager.IsActive on the id.
                if (SkillManager.IsActive(skill.id))
                {
                    trans = activeSkillBox.transform;
                }
                else
                {
                    trans = passiveSkillBox.transform;
                }
                CreateSkill(trans,skill);
            }
        }
        foreach (Skill skill in player.skillCardController.skillList)
        {
            if (!skill.isLock)
            {
                Transform trans;
                if (SkillManager.IsActive(skill.id))
                {
                    trans = activeSkillBox.transform;
                }
                else
                {
                    trans = passiveSkillBox.transform;
                }
                CreateSkill(trans, skill);
            }
        }
        foreach (Skill skill in player.skillEquipController.skillList)
        {
            CreateSkill(equipSkillBox.transform,skill);
        }
        foreach (Skill skill in player.skillAbilityController.skillList)
        {
            CreateSkill(abilitySkillBox.transform, skill);
        }
        // The content size fitters are forced to resize vertically after the new rows are added.
        csf01.SetLayoutVertical();
        csf0.SetLayoutVertical();
        csf1.SetLayoutVertical();
        csf2.SetLayoutVertical();
        csf3.SetLayoutVertical();
        csf4.SetLayoutVertical();
    }

    public void UpdateGold()
    {
        // Gold is read from the PlayerManager singleton rather than the stored player, and it only
        // updates when this method is called.
        goldText.text = "金币: " + S(Singleton<PlayerManager>.Instance.gold.Counting());
    }
    /// <summary>
    /// Wraps a value in a rich-text color tag. string.Format turns a null value into empty text.
    /// </summary>
    private string S(object v) {
        return string.Format("<color=#FAFFAA>{0}</color>", v);
    }
    private void Init()
    {
        // The widths must be read while the bars are at full size, because Update overwrites
        // sizeDelta every frame afterwards.
        m_ExpWidth = expRect.sizeDelta.x;
        m_MpWidth = mpRect.sizeDelta.x;
    }
    private void OnEnable()
    {
        skillTip.gameObject.SetActive(false);
    }
    private void OnDisable()
    {
        skillTip.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if(player == null)
        {
            return;
        }
        // If either captured width is zero, both are read again. A rect whose width is still zero
        // sends every frame through Init.
        if(m_ExpWidth == 0 || m_MpWidth == 0)
        {
            Init();
        }
        // The bar width is the full width times the exp ratio. A full width of 200 with a ratio of
        // 0.25 gives 50.
        Vector2 v = new Vector2(m_ExpWidth * player.exp.Ratio(player.needExp), expRect.sizeDelta.y);
        expRect.sizeDelta = v;
        expText.text = player.exp.Counting() + " / " + player.needExp.Counting();
        // With mp at 30 and mpMax at 120, the bar is a quarter of m_MpWidth.
        v = new Vector2(m_MpWidth * (player.mp / (float)player.mpMax), mpRect.sizeDelta.y);
        mpRect.sizeDelta = v;
        mpText.text = (int)player.mp + " / " + player.mpMax;
        if (Input.GetMouseButtonDown(0))
        {
            skillTip.gameObject.SetActive(false);
        }
    }
}
