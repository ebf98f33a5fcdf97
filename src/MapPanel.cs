/*
 * Shows the missions on offer as buttons. SetButton clears the container box, then creates one
 * button per listed mission type from the matching prefab. Each button's click invokes onBtnClick
 * with its type, which MapMediator listens to.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 地图面板
/// </summary>
public class MapPanel : BasePanel
{
    /// <summary>
    /// Raised with the mission type of the clicked button; its listeners persist across SetButton
    /// calls, because only the button objects are replaced.
    /// </summary>
    public MapPanelEvent onBtnClick { get; set; } = new MapPanelEvent();
    public class MapPanelEvent : UnityEvent<MapManager.MissionType> { }

    /// <summary>
    /// Button prefabs, one per mission type. Each must be a GameObject with a Button component,
    /// because SetButton casts the clone with as GameObject and calls GetComponent&lt;Button&gt; on
    /// it.
    /// </summary>
    public Object FarmSceneBtn;
    public Object battleSceneBtn;
    public Object infernalMobsBtn;
    public Object bossSceneBtn;
    public Object petShopBtn;
    public Object skillShopBtn;
    public Object restBtn;
    public Object trainBtn;
    public Object adventureBtn;
    public Object eyesBtn;
    public Object petBtn;

    public Text currentMapLevelText;
    public Image hpImage;
    public Image mpImage;
    public Text goldText;

    /// <summary>
    /// Parent of the mission buttons; SetButton destroys every child of it, so nothing else should
    /// be placed under it.
    /// </summary>
    public Transform box;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// Rebuilds the buttons for list in its order: duplicate types give duplicate buttons, types
    /// without a case give none, and an empty list leaves box empty.
    /// </summary>
    public void SetButton(MapManager.MissionType[] list)
    {
        // Destroy takes effect at the end of the frame, so this loop sees every child. The old
        // buttons remain children until then, so childCount in the same frame still counts them.
        foreach (Transform item in box)
        {
            Destroy(item.gameObject);
        }

        foreach (MapManager.MissionType item in list)
        {
            switch (item)
            {

                // Each case clones its prefab under box and adds a listener that captures the
                // case's own constant, so the click reports that type rather than depending on the
                // loop variable.
                case MapManager.MissionType.FarmScene:
                    (Instantiate(FarmSceneBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.FarmScene);
                        });
                    break;
                case MapManager.MissionType.BattleScene:
                    (Instantiate(battleSceneBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.BattleScene);
                        });
                    break;
                case MapManager.MissionType.InfernalMobs:
                    (Instantiate(infernalMobsBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.InfernalMobs);
                        });
                    break;
                case MapManager.MissionType.BossScene:
                    (Instantiate(bossSceneBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.BossScene);
                        });
                    break;
                case MapManager.MissionType.PetShop:
                    (Instantiate(petShopBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.PetShop);
                        });
                    break;
                case MapManager.MissionType.SkillShop:
                    (Instantiate(skillShopBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.SkillShop);
                        });
                    break;
                case MapManager.MissionType.Rest:
                    (Instantiate(restBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.Rest);
                        });
                    break;
                case MapManager.MissionType.Train:
                    (Instantiate(trainBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.Train);
                        });
                    break;
                case MapManager.MissionType.Adventure:
                    (Instantiate(adventureBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.Adventure);
                        });
                    break;
                case MapManager.MissionType.Eyes:
                    (Instantiate(eyesBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.Eyes);
                        });
                    break;
                // PetSynthesis uses the petBtn prefab, the one pairing whose names differ.
                case MapManager.MissionType.PetSynthesis:
                    (Instantiate(petBtn, box) as GameObject).GetComponent<Button>()
                        .onClick.AddListener(delegate ()
                        {
                            onBtnClick.Invoke(MapManager.MissionType.PetSynthesis);
                        });
                    break;
                default:
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
