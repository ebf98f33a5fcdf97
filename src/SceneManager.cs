/*
 * Sets up the game scene and provides scene-wide helpers. Awake attaches the ads component and
 * initializes the managers and the player. It then waits for UIManager's onInitComplete to run
 * UIInitComplete. That method subscribes to MissionManager events, opens the main panel and
 * adjusts layout on tall screens. Update maps keys to shortcuts that grant resources, toggle
 * panels or take screenshots, while PauseGame and PlayGame switch Time.timeScale and all DOTween
 * tweens together.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

public class SceneManager : MonoSingleton<SceneManager>
{
    public static bool Test;

    #region 子物体
    public Transform goldBox;
    public Transform ballBox;
    public Transform boomEffectBox;
    public Transform prizeBox;
    public Transform hpBox;
    public Transform hpImgBox;
    public Transform effectBox;
    public Transform deadEffectBox;
    public Transform equipBox;
    public Transform deadLine;
    public Transform attackLine;
    public Transform corpseBox;


    #region UI
    public Button shootBtn;
    public Text missionEffect;
    public RectTransform missionEffectImage;
    #endregion

    public Player player;//主角
    public Text testText;
    public RectTransform scene;
    public RectTransform canvas;

    public RectTransform petBox;
    public RectTransform petTopRect;
    public RectTransform petRandomBox;
    public RectTransform petUpBox;
    public RectTransform petBottomRect;
    public RectTransform petMiddleRect;

    public UnityAdsScript unityAdsScript;

    #endregion

    #region 通用属性

    /// <summary>
    /// Screenshot counter: the first capture is Screenshot1.png, and it rises by one after each
    /// capture so files from one run do not overwrite each other.
    /// </summary>
    private float tt1 = 1;
    private float tt4 = 0;
    private float tt5 = 0;
    private int tt = 0;

    #endregion
    /// <summary>
    /// 伤害飘字队列
    /// </summary>
    public List<HudTextData> hudTextDataList = new List<HudTextData>();

    /// <summary>
    /// Only setup that needs no UI panels happens here; shootBtn and the mission listeners are set
    /// in UIInitComplete, after UIManager raises onInitComplete.
    /// </summary>
    private void Awake()
    {
        unityAdsScript =this.gameObject.AddComponent<UnityAdsScript>();
        AdvertisementManager.Init();
        LanguageManager.Init();
        print(Screen.width);
        print(Screen.height);
        Application.targetFrameRate = 300;
        // Presizes DOTween's pools for 500 tweeners and 50 sequences, so they need not grow during
        // play until those counts are passed.
        DOTween.SetTweensCapacity(500, 50);
        new SkillManager();
        new TalentManager();
        new PetManager();
        new MonsterManager();
        new EyesManager();
        new CorpseManager();
        PlayerManager.Instance.Init(player);
        BigIntegerUtils.InitScientificCountingMarking();
        UIManager.Instance.Init();
        UIManager.Instance.onInitComplete.AddListener(UIInitComplete);
    }

    private void UIInitComplete()
    {
        shootBtn = UIManager.Instance.battleUIPanel.shootBtn;
        // The event argument is ignored; the banner always shows MissionManager's current
        // missionProgress.
        MissionManager.Instance.onCreateMission.AddListener(s =>
        {
            ShowMissionEffect(MissionManager.Instance.missionProgress);
        });
        MissionManager.Instance.onSceneOver.AddListener(() =>
        {
            effectBox.RemoveAll();
        });
        // A secret mission hides the equipment, effect and HP boxes; onSceneStart below turns the
        // same three back on.
        MissionManager.Instance.onSecretMissionCreate.AddListener(s =>
        {
            equipBox.gameObject.SetActive(false);
            effectBox.gameObject.SetActive(false);
            hpBox.gameObject.SetActive(false);
        });
        MissionManager.Instance.onSceneStart.AddListener(() =>
        {
            equipBox.gameObject.SetActive(true);
            effectBox.gameObject.SetActive(true);
            hpBox.gameObject.SetActive(true);
        });
        GameManager.Init();
        new AlertManager();
        PlayerManager.Instance.SelectPlayerSkill("1");
        player.attackController.autoAttack = false;
        player.playerMoveController.auto = false;
        UIManager.Instance.OpenPanel("MainPanel");
        UIManager.Instance.handbookPanel.Init();
        UIManager.Instance.skillSynthesisPanel.formulaPlane.Init(true);
        // On screens taller than 2400 pixels both rects are inset. Subtracting (0, -40) raises the
        // canvas's bottom edge by 40, and subtracting (0, 70) lowers its top by 70, so from zero
        // offsets it ends at offsetMin (0, 40) and offsetMax (0, -70). The scene gets 30 and 70.
        if (Screen.height>2400)
        {
            canvas.offsetMin -= new Vector2(0, -40);
            canvas.offsetMax -= new Vector2(0, 70);
            scene.offsetMin -= new Vector2(0, -30);
            scene.offsetMax -= new Vector2(0, 70);
        }
        InitScene();
    }

    /// <summary>
    /// Writes two tables for levels 1 to 999 to mission.txt and player.txt. One holds stage gold,
    /// experience and HP from the monster constants, and the other holds player attack and
    /// experience; each value adds a small level term (i, i*2 or i*10).
    /// </summary>
    private void TestPet()
    {
        var m = "";
        var p = "";
        for (int i = 1; i < 1000; i++)
        {
            m += "关卡" + i + "   金钱----" + (BigIntegerUtils.Exponential(i, Constant.monsterBaseGold, Constant.monsterGrowthGold) / 100 + i) + "   经验----" + (BigIntegerUtils.Exponential(i, Constant.monsterBaseExp, Constant.monsterGrowthExp) / 100 + i) +  "   生命----" + (BigIntegerUtils.Exponential(i, Constant.monsterBaseHp, Constant.monsterGrowthHp) + i*2)
                + "\n";
            p += "等级" + i + "   攻击----" + ((BigIntegerUtils.Exponential(i, (int)(Constant.playerBaseAttack * Constant.playerMultiplyAttack), Constant.playerGrowthAttack) + Constant.playerBaseFixedAttack) + i) + "   人物经验----" + (BigIntegerUtils.Exponential(i, Constant.playerBaseExp, Constant.playerGrowthExp) +i*10) + "   1%暴击等于暴击等级----" + i +  "\n";
        }
        SaveAsLocalFile("mission", m);
        SaveAsLocalFile("player", p);
    }

    /// <summary>
    /// Joins Application.dataPath and the key with a backslash. A missing file is created with the
    /// text and an existing one is appended to, so repeated calls add to earlier output.
    /// </summary>
    private void SaveAsLocalFile(string key, string code)
    {
        string path = string.Format("{0}\\{1}.txt", Application.dataPath, key);
        if (!File.Exists(path))
        {
            StreamWriter sw = File.CreateText(path);
            sw.Write(code);
            sw.Close();
        }
        else
        {
            File.AppendAllText(path, code);
        }
    }

    private void InitScene()
    {
    }

    /// <summary>
    /// Both tweens on each target start at once, and the 0.5 s delay makes the exit begin as the
    /// entry ends. The text slides from x = Screen.width to 0, then to -Screen.width and hides. The
    /// image grows to height 100, then shrinks to 0, so the effect lasts about one second.
    /// </summary>
    public void ShowMissionEffect(int value)
    {
        missionEffect.text = value.ToString();
        missionEffect.gameObject.SetActive(true);
        var t1 = missionEffect.GetComponent<RectTransform>();
        t1.anchoredPosition = new Vector2(Screen.width, 0);
        t1.DOAnchorPosX(0, 0.5f);
        t1.DOAnchorPosX(-Screen.width, 0.5f).SetEase(Ease.InCirc).SetDelay(0.5f).OnComplete(() => {
            missionEffect.gameObject.SetActive(false);
        });

        missionEffectImage.gameObject.SetActive(true);
        missionEffectImage.DOSizeDelta(new Vector2(Screen.width, 100), 0.5f);
        missionEffectImage.DOSizeDelta(new Vector2(Screen.width, 0), 0.5f).SetEase(Ease.InCirc).SetDelay(0.5f).OnComplete(() => {
            missionEffectImage.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Cubic ease-in: with u = t / d it returns c·u³ + b; t = 1, d = 2, c = 8, b = 0 gives u = 0.5
    /// and 8 × 0.125 = 1.
    /// </summary>
    public float aa(float t, float b, float c, float d)
    {
        var c1 = c;
        var t1 = t / d;
        t = t1;
        return c1 * t1 * t * t + b;
        
    }

    /// <summary>
    /// Linear: c·t/d + b; the same inputs give 4.
    /// </summary>
    public float bb(float t, float b, float c, float d)
    {
        return c * t / d + b;
    }

    /// <summary>
    /// scene is already a RectTransform, so GetComponent returns that same component and this is
    /// its local rect.
    /// </summary>
    public Rect sceneRect
    {
        get
        {
            return scene.GetComponent<RectTransform>().rect;
        }
    }

    /// <summary>
    /// K and H act on key press, the other keys on release. P clears every PlayerPrefs key, and S,
    /// T, G and J add materials and soul stones, experience, gold or every pet.
    /// </summary>
    private void Update()
    {
        tt++;
        if (Input.GetKeyUp(KeyCode.D))
        {
            UIManager.Instance.dpsPanel.gameObject.SetActive(!UIManager.Instance.dpsPanel.gameObject.activeSelf);
        }
        if (Input.GetKeyUp(KeyCode.P))
        {
            PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            PlayerManager.Instance.stuffEquip4 += 99999;
            AccountManager.Instance.soulStone += 99999;
        }
        if (Input.GetKeyUp(KeyCode.T))
        {
            PlayerManager.Instance.AddExp(9999999);
        }
        if (Input.GetKeyUp(KeyCode.J))
        {
            foreach (var item in PetManager.petIdList)
            {
                PlayerManager.Instance.AddPet(item);
            }
        }
        if (Input.GetKeyDown(KeyCode.K))
        {
            PlayerManager.Instance.skillAbilityController.AddSkill("A10003",7).enabled = true;
        }
        if (Input.GetKeyDown(KeyCode.H))
        {
            player.mainBody.Hurt(999999, 0, 0, null, null, null);
        }
        if (Input.GetKeyUp(KeyCode.E))
        {
            // The inner MakeEquip gets 5 as the argument the shop fills with qualification 1 to 3,
            // and slots 1, 2 and 3; its result goes to the outer MakeEquip.
            PlayerManager.Instance.AddEquip(EquipUtils.MakeEquip(EquipUtils.MakeEquip(5, 1, player.level)));
            PlayerManager.Instance.AddEquip(EquipUtils.MakeEquip(EquipUtils.MakeEquip(5, 2, player.level)));
            PlayerManager.Instance.AddEquip(EquipUtils.MakeEquip(EquipUtils.MakeEquip(5, 3, player.level)));
        }
        if (Input.GetKeyUp(KeyCode.C))
        {
            CardManager.CreateCard("9000",1).Dress();
            UIManager.Instance.heroPanel.propertyPlane.SetPlayer(PlayerManager.Instance.player);
        }
        if (Input.GetKeyUp(KeyCode.L))
        {
            CaptureScreen();
        }
        if (Input.GetKeyUp(KeyCode.G))
        {
            PlayerManager.Instance.AddGold(9999990);
        }
        // The same G release that adds gold also shows an ad when ads are initialized and ready.
        if (Input.GetKeyUp(KeyCode.G) && Advertisement.isInitialized&& Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    
    /// <summary>
    /// Does nothing unless ads are initialized and ready; otherwise it hands id to the ads
    /// component and pauses, and resuming needs a PlayGame call.
    /// </summary>
    public void AdvertisementShow(string id)
    {
        if (Advertisement.isInitialized && Advertisement.IsReady())
        {
            unityAdsScript.OnUnityAdsReady(id);
            PauseGame();
        }
    }

    void CaptureScreen()
    {
        ScreenCapture.CaptureScreenshot(string.Format("Screenshot{0}.png", tt1));
        tt1++;
    }

    public void AddHudText(Vector2 v,string hp,bool crit)
    {
        var hudTextData = new HudTextData();
        hudTextData.point = v;
        hudTextData.hp = hp;
        hudTextData.crit = crit;
        hudTextDataList.Add(hudTextData);
    }

    /// <summary>
    /// timeScale 0 stops scaled time, and PauseAll also halts tweens that ignore it. PlayGame
    /// undoes both, and its PlayAll also resumes tweens paused before this call.
    /// </summary>
    public void PauseGame()
    {
        Time.timeScale = 0;
        DOTween.PauseAll();
    }

    public void PlayGame()
    {
        Time.timeScale = 1;
        DOTween.PlayAll();
    }
}

public class HudTextData 
{
    public Vector2 point;
    public string hp;
    public bool crit;
}
