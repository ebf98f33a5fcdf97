/*
 * Hero menu with a row of tab toggles in one ToggleGroup. Each tab shows one sub-plane through
 * ShowPlane, raises its own event and, for most tabs, sets the title text. The altar tab hides
 * every plane and opens the handbook panel instead. CloseAll and the handbook panel's exit button
 * turn every toggle off and raise onClose. planeClose tracks whether the menu is open and switches
 * the group's allowSwitchOff, so one tab stays on while the menu is open and all may go off when
 * it closes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Numerics;

public class HeroPanel : BasePanel
{
    public PropertyPlane propertyPlane;
    public PetPlane petPlane;
    public EquipPlane equipPlane;
    public RunePlane runePlane;
    public ForgePlane forgePlane;
    public AdventurePlane adventurePlane;
    public TalentPlane talentPlane;
    public CardPlane cardPlane;
    public AltarPlane altarPlane;
    public HandbookPlane handbookPlane;
    public StorePlane luckDrawPlane;
    public SetupPlane setupPlane;

    public Toggle propertyPlaneBtn;
    public Toggle petPlaneBtn;
    public Toggle equipPlaneBtn;
    public Toggle forgePlaneBtn;
    public Toggle adventurePlaneBtn;
    public Toggle talentPlaneBtn;
    public Toggle cardPlaneBtn;
    public Toggle altarPlaneBtn;
    public Toggle handbookPlaneBtn;
    public Toggle luckDrawPlaneBtn;
    public Toggle setupBtn;

    public ToggleGroup toggleGroup;


    public Button exitBtn;

    public GameObject talentPlaneBtnLock;
    public Button talentLockBtn;

    public HeroPanelEvent onProperty { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onPet { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onEquip { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onRune { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onForge { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onAdventure { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onTalent { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onCard { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onClose { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onOpen { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onAltar { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onHandbook { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onLuckDraw { get; set; } = new HeroPanelEvent();
    public HeroPanelEvent onSetup { get; set; } = new HeroPanelEvent();

    public TipPoint propertyPlaneTip;
    public TipPoint petPlaneTip;
    public TipPoint equipPlaneTip;
    public TipPoint talentPlaneTip;

    /// <summary>
    /// True while no plane is open; ShowPlane clears it and both close paths set it again.
    /// </summary>
    private bool planeClose = true;

    /// <summary>
    /// Last plane passed to ShowPlane.
    /// </summary>
    private GameObject currentObj;

    public Toggle currentShow;
    public GameObject currentPlane;

    public GameObject bgBox;
    public Text titleText;
    // Use this for initialization
    void Start()
    {
        // The exit button runs the same full close as CloseAll.
        exitBtn.onClick.AddListener(() =>
        {
            CloseAll();
        });

        // Turning one toggle on turns the previous one off, which raises a false event; each
        // handler ignores false, so only the new tab acts.
        propertyPlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(propertyPlane.gameObject);
            onProperty.Invoke();

            // Title shown for this tab; it stays until another tab sets a new one.
            titleText.text = "属性";
        });

        petPlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(petPlane.gameObject);
            onPet.Invoke();

            titleText.text = "宠物";
        });

        equipPlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(equipPlane.gameObject);
            onEquip.Invoke();

            titleText.text = "装备";
        });

        forgePlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(forgePlane.gameObject);
            onForge.Invoke();

            titleText.text = "锻造";
        });

        // Sets no title, so the previous tab's title stays on screen.
        adventurePlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(adventurePlane.gameObject);
            onAdventure.Invoke();
        });

        talentPlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(talentPlane.gameObject);
            onTalent.Invoke();

            titleText.text = "天赋";
        });

        cardPlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(cardPlane.gameObject);
            onCard.Invoke();
        });

        // Hides all planes and the backdrop, then opens the handbook panel. This toggle stays on
        // until the handbook's exit resets the group.
        altarPlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;

            CloseAllPlane();
            bgBox.gameObject.SetActive(false);
            UIManager.Instance.OpenPanel(UIManager.Instance.handbookPanel);

            onAltar.Invoke();
        });

        luckDrawPlaneBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(luckDrawPlane.gameObject);
            onLuckDraw.Invoke();

            titleText.text = "宝箱";
        });

        setupBtn.onValueChanged.AddListener(delegate (bool isOn) {
            if (!isOn) return;
            ShowPlane(setupPlane.gameObject);
            onSetup.Invoke();

            titleText.text = "设置";
        });

        // Needs UIManager.Instance ready at Start. Repeats the reset of CloseAll but skips
        // CloseAllPlane, since the altar path has already hidden the planes.
        UIManager.Instance.handbookPanel.exitBtn.onClick.AddListener(delegate {
            planeClose = true;
            toggleGroup.allowSwitchOff = true;
            propertyPlaneBtn.isOn = false;
            petPlaneBtn.isOn = false;
            equipPlaneBtn.isOn = false;
            forgePlaneBtn.isOn = false;
            adventurePlaneBtn.isOn = false;
            talentPlaneBtn.isOn = false;
            cardPlaneBtn.isOn = false;
            altarPlaneBtn.isOn = false;
            handbookPlaneBtn.isOn = false;
            luckDrawPlaneBtn.isOn = false;
            setupBtn.isOn = false;

            bgBox.gameObject.SetActive(false);
            onClose.Invoke();
        });
    }

    /// <summary>
    /// allowSwitchOff is set first because a ToggleGroup that forbids switching off keeps its last
    /// toggle on. Each isOn = false raises a false event that the tab handlers ignore.
    /// </summary>
    public void CloseAll() {
        planeClose = true;
        toggleGroup.allowSwitchOff = true;
        propertyPlaneBtn.isOn = false;
        petPlaneBtn.isOn = false;
        equipPlaneBtn.isOn = false;
        forgePlaneBtn.isOn = false;
        adventurePlaneBtn.isOn = false;
        talentPlaneBtn.isOn = false;
        cardPlaneBtn.isOn = false;
        altarPlaneBtn.isOn = false;
        handbookPlaneBtn.isOn = false;
        luckDrawPlaneBtn.isOn = false;
        setupBtn.isOn = false;

        bgBox.gameObject.SetActive(false);
        CloseAllPlane();
        onClose.Invoke();
    }

    /// <summary>
    /// Switch-off is forbidden only when moving from closed to open, so the group then keeps a tab
    /// on. onOpen fires before the planes change.
    /// </summary>
    private void ShowPlane(GameObject obj) {
        if (planeClose)
        {
            toggleGroup.allowSwitchOff = false;
        } 

        planeClose = false;
        currentObj = obj;

        onOpen.Invoke();

        // CloseAllPlane also hides the exit button, so it is shown again after the chosen plane.
        CloseAllPlane();
        obj.SetActive(true);
        bgBox.gameObject.SetActive(true);
        exitBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Also closes the handbook panel, so leaving the altar tab for another tab removes it.
    /// </summary>
    private void CloseAllPlane() {
        UIManager.Instance.ClosePanel(UIManager.Instance.handbookPanel);
        this.propertyPlane.gameObject.SetActive(false);
        this.petPlane.gameObject.SetActive(false);
        this.equipPlane.gameObject.SetActive(false);
        this.forgePlane.gameObject.SetActive(false);
        this.adventurePlane.gameObject.SetActive(false);
        this.talentPlane.gameObject.SetActive(false);
        this.cardPlane.gameObject.SetActive(false);
        this.altarPlane.gameObject.SetActive(false);
        this.handbookPlane.gameObject.SetActive(false);
        this.luckDrawPlane.gameObject.SetActive(false);
        this.setupPlane.gameObject.SetActive(false);

        this.exitBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Event with no arguments, shared by every tab event of this panel.
    /// </summary>
    public class HeroPanelEvent : UnityEvent {

    }
}
