/*
 * Holds references to the UI panels, adds the mediator components in Init, and fires
 * onInitComplete once every mediator has reported completion. Panels are looked up among child
 * BasePanel components, inactive ones included, by runtime type name. Opening or closing a panel
 * through this manager also broadcasts onPanelOpen or onPanelClose.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

public class UIManager : MonoSingleton<UIManager>
{
    public GameOverPanel gameOverPanel;
    public UpgradePanel upgradePanel;
    public BattleUIPanel battleUIPanel;
    public BattlePetPanel battlePetPanel;
    public SpoilsPanel spoilsPanel;
    public PrizePanel prizePanel;
    public FailPanel failPanel;
    public MapPanel mapPanel;
    public ShopPanel shopPanel;
    public HeroPanel heroPanel;
    public PostwarPanel postwarPanel;
    public EquipTipsPanel equipTipsPanel;
    public PetTipsPanel petTipsPanel;
    public AlertPanel alertPanel;
    public CardPanel cardPanel;
    public NoviceGuidePanel noviceGuidePanel;
    public RestPanel restPanel;
    public AdventurePanel adventurePanel;
    public MainPanel mainPanel;
    public DpsPanel dpsPanel;
    public AdvertisementPanel advertisementPanel;
    public SkillSpoilsPanel skillSpoilsPanel;
    public PetBattlePanel petBattlePanel;
    public SelectSkillPanel selectSkillPanel;
    public SkillSynthesisPanel skillSynthesisPanel;
    public PetSynthesisPanel petSynthesisPanel;
    public EyesPanel eyesPanel;
    public InheritSkillPanel inheritSkillPanel;
    public InheritPetPanel inheritPetPanel;
    public SettlePanel settlePanel;
    public StorePanel storePanel;
    public TopPanel topPanel;
    public HandbookPanel handbookPanel;
    public GuidePanel guidePanel;
    public DebugPanel debugPanel;
    /// <summary>
    /// Filled by Init; GetBasePanel and the name-based OpenPanel need Init to have run first.
    /// </summary>
    private BasePanel[] panelList;
    private List<Mediator> mediators;
    public SkillTip skillTip;

    public UIManager.UICompleteEvent onInitComplete { get; set; } = new UIManager.UICompleteEvent();

    public UIManager.UIManagerEvent onPanelOpen { get; set; } = new UIManager.UIManagerEvent();

    public UIManager.UIManagerEvent onPanelClose { get; set; } = new UIManager.UIManagerEvent();

    /// <summary>
    /// Must run before GetMediator or GetBasePanel, which read the lists it builds.
    /// </summary>
    public void Init()
    {
        List<Mediator> mediatorList = new List<Mediator>();
        // Each mediator type is added once, so GetMediator's first match is the only one.
        mediatorList.Add(this.gameObject.AddComponent<NoviceGuideMediator>());
        mediatorList.Add(this.gameObject.AddComponent<MainMediator>());
        mediatorList.Add(this.gameObject.AddComponent<MissionMediator>());
        mediatorList.Add(this.gameObject.AddComponent<HeroMediator>());
        mediatorList.Add(this.gameObject.AddComponent<CardMediator>());
        mediatorList.Add(this.gameObject.AddComponent<MapMediator>());
        mediatorList.Add(this.gameObject.AddComponent<AdventureMediator>());
        mediatorList.Add(this.gameObject.AddComponent<EyesMediator>());
        mediatorList.Add(this.gameObject.AddComponent<InheritMediator>());
        mediatorList.Add(this.gameObject.AddComponent<PostwarMediator>());
        mediatorList.Add(this.gameObject.AddComponent<PrewarMediator>());
        mediatorList.Add(this.gameObject.AddComponent<SynthesisMediator>());
        mediatorList.Add(this.gameObject.AddComponent<ShopMediator>());
        mediatorList.Add(this.gameObject.AddComponent<StoreMediator>());
        mediatorList.Add(this.gameObject.AddComponent<GuideMediator>());
        mediatorList.Add(this.gameObject.AddComponent<PetBattleMediator>());

        // The registry keeps every mediator; a separate pending list tracks which are still
        // initialising, and each completed mediator is removed from it.
        this.mediators = new List<Mediator>(mediatorList);
        foreach (Mediator mediator in this.mediators)
            mediator.onInitComplete.AddListener(value =>
        {
            // Only the pending list shrinks; the registry stays intact for GetMediator.
            mediatorList.Remove(value);
            // A repeat report after the list is empty finds Count still 0 and fires onInitComplete
            // again.
            if (mediatorList.Count == 0)
                this.onInitComplete.Invoke();
        });
        // Passing true includes inactive panels, so closed panels can still be found by name.
        this.panelList = this.gameObject.GetComponentsInChildren<BasePanel>(true);
    }

    public Mediator GetMediator(Type t)
    {
        foreach (Mediator mediator in this.mediators)
        {
            // Exact type match only, so a subclass of t is not returned.
            if (mediator.GetType() == t)
                return mediator;
        }
        return null;
    }

    public BasePanel GetBasePanel(string name)
    {
        for (int index = 0; index < this.panelList.Length; ++index)
        {
            BasePanel panel = panelList[index];
            // Matches the short type name without namespace, e.g. ShopPanel; the first match in
            // hierarchy order wins.
            if (panel.GetType().Name == name)
                return panel;
        }
        return null;
    }

    public void OpenPanel(string name, object obj = null)
    {
        BasePanel basePanel = this.GetBasePanel(name);
        // An unknown name does nothing and raises no event; Unity's bool conversion also treats a
        // destroyed panel as absent.
        if ((bool)basePanel)
        {
            basePanel.OpenPanel(obj);
            this.onPanelOpen.Invoke(basePanel);
        }
    }

    public void OpenPanel(BasePanel panel, object obj = null)
    {
        // Skips the name lookup, so the panel does not need to be in panelList.
        panel.OpenPanel(obj);
        this.onPanelOpen.Invoke(panel);
    }

    public void ClosePanel(BasePanel panel)
    {
        // The panel closes before listeners are told, so they see it already closed.
        panel.ClosePanel();
        this.onPanelClose.Invoke(panel);
    }

    /// <summary>
    /// Event with no arguments, fired when the last pending mediator reports completion.
    /// </summary>
    public class UICompleteEvent : UnityEvent
    {
    }

    /// <summary>
    /// Carries the panel that was opened or closed.
    /// </summary>
    public class UIManagerEvent : UnityEvent<BasePanel>
    {
    }
}
