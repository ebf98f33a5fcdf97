/*
 * Connects the battle UI to player, mission and spoils events and runs pet drag-and-drop between
 * the pet box and the battle area. Start registers the listeners in groups (base buttons, secret
 * spoils, pet drag, battle) and then raises onInitComplete, while Update checks every frame for a
 * drag release. Drag state is split across fields: the enter flags are set by panel enter/exit
 * events, downBoxPet/downBattlePet and currentPetImage are set on press, and LoopPet reads and
 * resets all of them on release. spoilsData is created when the postwar phase starts and is paid
 * out when it ends.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

public class MissionMediator : Mediator
{
    /// <summary>
    /// True while the pointer is over the pet box area; the box enter/exit events keep it current
    /// and LoopPet reads it on release.
    /// </summary>
    private bool putPetPanelEnter;

    /// <summary>
    /// True while the pointer is over the battle area; the battle enter/exit events keep it current
    /// and LoopPet reads it.
    /// </summary>
    private bool putPetBattleEnter;

    //点击的当前宠物图片
    private PetImage currentPetImage;

    //是否从宠物箱里点击的
    private bool downBoxPet;

    //是否从出战宠物位点击的
    private bool downBattlePet;

    /// <summary>
    /// Spoils of the current postwar phase. InitBattleEvent sets it to null, onPhasePostwar fills
    /// it, and the postwar-over listener and PostwarRewardOver read its gold.
    /// </summary>
    private SpoilsData spoilsData;

    /// <summary>
    /// onInitComplete is raised only after every Init method has attached its listeners, so
    /// anything that reacts to it finds this mediator fully wired.
    /// </summary>
    private void Start()
    {
        InitEvent();
        InitSpoilsEvent();
        InitPetEvent();
        InitBattleEvent();
        onInitComplete.Invoke(this);
    }

    /// <summary>
    /// Polled every frame because the drop is detected with Input.GetMouseButtonUp rather than a UI
    /// event.
    /// </summary>
    private void Update()
    {
        LoopPet();
    }

    #region 战利品逻辑

    private void InitSpoilsEvent()
    {
        // When the secret mission completes, this opens the spoils panel, shows the result of
        // MissionSpoils, adds each equip and adds one pet per entry by modelId.
        // Event_SecretMissionComplete also listens to this event.
        mm.onSecretMissionComplete.AddListener(value =>
        {
            um.OpenPanel(um.spoilsPanel);
            SpoilsMissionData data = MonoSingleton<SpoilsManager>.Instance.MissionSpoils();
            um.spoilsPanel.SetSpols(data);
            foreach (var equip in data.equips) pm.AddEquip(equip, true);
            foreach (var pet in data.pets) pm.AddPet(pet.modelId, 1);
        });
    }
    #endregion

    #region 宠物出战 撤回逻辑
    
    void InitPetEvent()
    {
        //测试按钮事件
        um.battleUIPanel.levelupNeedText.text = pm.player.needExp.Counting();
        // The level-up button upgrades the player and refreshes the needed-exp text straight away,
        // because the text is set only at init and here.
        um.battleUIPanel.levelupBtn.onClick.AddListener(() =>
        {
            pm.PlayerUpgrade();
            um.battleUIPanel.levelupNeedText.text = pm.player.needExp.Counting();
        });
        
        // These four listeners only record where the pointer is; the decision about the drop is
        // made later in LoopPet.
        um.battlePetPanel.onPetBoxEnter.AddListener(() => putPetPanelEnter = true);
        um.battlePetPanel.onPetBoxExit.AddListener(() => putPetPanelEnter = false);
        um.battlePetPanel.onPetBattleEnter.AddListener(() => putPetBattleEnter = true);
        um.battlePetPanel.onPetBattleExit.AddListener(() => putPetBattleEnter = false);
        //宠物箱 宠物按下鼠标左键时触发的事件
        um.battlePetPanel.onBoxPetDown.AddListener(value =>
        {
            currentPetImage = value as PetImage;
            
            // A box pet cannot start a drag once the fighting count has reached battlePetCount.
            // The image reference is cleared and downBoxPet stays false, so LoopPet ignores the
            // release. For example, a limit of 3 with 3 pets fighting blocks the press.
            if (pm.GetFightPetCount() >= pm.player.property.battlePetCount.value)
            {
                currentPetImage = null;
                return;
            }

            //关闭水平滑动
            um.battlePetPanel.scrollRect.horizontal = false;
            
            //打开牵引线
            um.battlePetPanel.petLine.gameObject.SetActive(true);
            // The pull line follows this RectTransform until the button is released, when LoopPet
            // clears it and hides the line.
            um.battlePetPanel.petLine.petTransform = currentPetImage.GetComponent<RectTransform>();
            // Marks the drag as coming from the box, which LoopPet needs to tell a deploy apart
            // from a move or a recall.
            downBoxPet = true;
        });
        //出战宠物位 宠物按下鼠标左键时触发的事件
        um.battlePetPanel.onBattlePetDown.AddListener(value =>
        {
            // Unlike box pets, presses on battle-slot pets are not checked against the fighting
            // count.
            currentPetImage = value as PetImage;
            
            //打开牵引线
            um.battlePetPanel.petLine.gameObject.SetActive(true);
            um.battlePetPanel.petLine.petTransform = currentPetImage.GetComponent<RectTransform>();
            downBattlePet = true;
        });
    }

    /// <summary>
    /// Handles the release of a pet drag. The early returns for a drop back on the box or outside
    /// any legal area re-enable scrolling and clear the drag flags.
    /// </summary>
    private void LoopPet()
    {
        // Acts only on the frame the left button is released; the pull line is cleared and hidden
        // on every release, even when no drag was active.
        if (Input.GetMouseButtonUp(0))
        {
            um.battlePetPanel.petLine.petTransform = null;
            um.battlePetPanel.petLine.gameObject.SetActive(false);
            
            //如果没有任何一个宠物被选中 就什么都不做
            if (!downBoxPet && !downBattlePet) return;
            
            //如果宠物箱里的宠物 鼠标松开时 鼠标点在宠物图片上
            if (downBoxPet && putPetPanelEnter)
            {
                // A box pet dropped back onto the box changes nothing except restoring scrolling
                // and resetting the drag state.
                um.battlePetPanel.scrollRect.horizontal = true;
                downBoxPet = false;
                downBattlePet = false;
                currentPetImage = null;
                return;
            }
            
            //如果没有停放在合法区域 就什么都不做
            if (!putPetPanelEnter && !putPetBattleEnter)
            {
                um.battlePetPanel.scrollRect.horizontal = true;
                downBoxPet = false;
                downBattlePet = false;
                currentPetImage = null;
                return;
            }
            
            //打开水平滑动
            um.battlePetPanel.scrollRect.horizontal = true;
            
            // Unity's object truth test treats a destroyed image like null, so this block is
            // skipped for it.
            if (currentPetImage)
            {
                // Centred anchors make anchoredPosition below measured from the parent's centre
                // anchor point.
                var t = currentPetImage.GetComponent<RectTransform>();
                t.anchorMax = new Vector2(0.5f, 0.5f);
                t.anchorMin = new Vector2(0.5f, 0.5f);
                //如果按住宠物图片 停放在宠物箱 并且 鼠标按住的是出战宠物图片
                if (putPetPanelEnter && downBattlePet)
                {
                    // A battle pet dropped on the box is passed to SetPetToBox and its image
                    // destroyed, unless the image already sits under putPetBox.
                    if (currentPetImage.transform.parent != um.battlePetPanel.putPetBox)
                    {
                        um.battlePetPanel.SetPetToBox(currentPetImage.pet);
                        Destroy(currentPetImage.gameObject);
                    }
                }
                
                //如果按住宠物图片 停放出战宠物位 并且 鼠标按住的盒子的宠物
                if (putPetBattleEnter && downBoxPet)
                {
                    // Shifts the drop point down by half the image height; for example, mousePoint
                    // (100, 200) with height 80 gives pos (100, 160).
                    Vector2 pos = um.battlePetPanel.petLine.mousePoint + new Vector2(0 , -t.sizeDelta.y / 2);
                    t.anchoredPosition = pos;
                    // SetPetToBattle receives the same pos that was just given to the image.
                    um.battlePetPanel.SetPetToBattle(currentPetImage.pet , pos);
                }
                
                //如果按住宠物图片 停放出战宠物位 并且 鼠标按住的是出战宠物
                if (putPetBattleEnter && downBattlePet)
                {
                    // Moving a pet that is already in battle only repositions its image; no panel
                    // method is called.
                    Vector2 pos = um.battlePetPanel.petLine.mousePoint + new Vector2(0 , -t.sizeDelta.y / 2);
                    t.anchoredPosition = pos;
                }

                //重置所有参数
                downBoxPet = false;
                downBattlePet = false;
                currentPetImage = null;
                // Refreshed after every handled drop; for example, it shows "2 / 3" with two pets
                // fighting and a limit of three.
                um.battlePetPanel.petCountText.text = pm.GetFightPetCount() + " / " + pm.player.property.battlePetCount.value;
            }
        }
    }
    

    #endregion
    
    #region 战斗真假逻辑
    /// <summary>
    /// Attaches every battle listener and calls the HP and exp handlers once so those bars show
    /// current values before any change event; the MP text waits for onMpChange.
    /// </summary>
    void InitBattleEvent()
    {
        pm.onHpChange.AddListener(Event_PlayerHpChange);   //血量变化    
        pm.onMpChange.AddListener(Event_PlayerMpChange);   //蓝量变化    
        pm.onGoldChange.AddListener(Event_PlayerGoldChange);   //金币变化    
        pm.onExpChange.AddListener(Event_PlayerExpChange);   //经验变化    
        pm.onDead.AddListener(Event_PlayerDead);   //死亡    
        pm.onUpdateSkill.AddListener(Event_AddSkillForTalent);   //获得技能效果

        // onUpdateSkill has both Event_AddSkillForTalent and the lambda below as listeners, and
        // both call UpdatePlayerActiveSkill, so that event rebuilds the skill bar twice.
        pm.onUpdateCardSkill.AddListener(value => UpdatePlayerActiveSkill()); //卡牌技能
        pm.onUpdateSkill.AddListener(value => UpdatePlayerActiveSkill()); //卡牌技能
        Event_PlayerHpChange();
        Event_PlayerExpChange();

        //战利品
        sm.onMissionSpoils.AddListener(Event_MissionSpoils);
        
        //玩家升级
        pm.onLevelChange.AddListener(Event_PlayerLevelUp);
        
        //boss相关
        mm.onBossHpChange.AddListener(Event_MissionBossHpChange);
        mm.onBossAppear.AddListener(Event_MissionOnBossAppear);
        mm.onBossDead.AddListener(Event_MissionOnBossDead);

        //奖励关事件
        mm.onSecretMissionCreate.AddListener(Event_CreateSecretMission);
        mm.onSecretMissionLife.AddListener(Event_SecretSceneLife);
        mm.onSecretMissionOver.AddListener(Event_SecretSceneOver);
        mm.onSecretMissionComplete.AddListener(Event_SecretMissionComplete);


        //关卡事件
        mm.onCreateMission.AddListener(Event_CreateMission);
        mm.onMissionTime.AddListener(Event_MissionTime);
        mm.onMissionOnFarm.AddListener(Event_MissionOnFarm);
        mm.onMissionOnBattle.AddListener(Event_MissionOnBattle);
        mm.onMissionComplete.AddListener(Event_MissionComplete);
        
        // Every skill controller of the player is enabled when a mission is created and disabled
        // on onSceneOver; these two lists must name the same controllers.
        mm.onCreateMission.AddListener(s =>
        {
            pm.player.skillController.enabledSkill = true;
            pm.player.skillCardController.enabledSkill = true;
            pm.player.skillEquipController.enabledSkill = true;
            pm.player.skillArtifactController.enabledSkill = true;
            pm.player.skillEyeController.enabledSkill = true;
            pm.player.skillTestController.enabledSkill = true;
        });
        
        mm.onSceneOver.AddListener(() =>
        {
            pm.player.skillController.enabledSkill = false;
            pm.player.skillCardController.enabledSkill = false;
            pm.player.skillEquipController.enabledSkill = false;
            pm.player.skillArtifactController.enabledSkill = false;
            pm.player.skillEyeController.enabledSkill = false;
            pm.player.skillTestController.enabledSkill = false;
            
        });
        
        
        // Each kill gives the player provideExp and the pets provideExp times
        // Constant.petExpMultiple (for example, 10 exp with a multiple of 2 gives pets 20), then
        // refreshes the kill count from the current scene.
        mm.onMonsterDead.AddListener(value =>
        {
            //玩家获得经验
            pm.AddExp(value.provideExp);
            pm.PetAddExp(value.provideExp * Constant.petExpMultiple);
            //刷新怪物击杀数量
            um.battleUIPanel.killText.text = MissionManager.Instance.currentMission.sceneController.killCount.ToString();
        });

        //战后系统
        spoilsData = null;
        mm.onPhasePostwar.AddListener(value =>
        {
            // Stored so the postwar-over listener can pay the gold later.
            spoilsData = MonoSingleton<SpoilsManager>.Instance.CreateMissionSpoils(value);
            um.postwarPanel.winTimeline.goldText.text = spoilsData.gold.Counting();
            um.postwarPanel.winTimeline.nameText.text = pm.hero.name;
            um.postwarPanel.winTimeline.levelText.text = "Lv. " + pm.hero.level;

            // Drops are collected before the death check, so they are picked up even when the
            // postwar panel is not opened for a dead player.
            foreach (var drop in MonoSingleton<SceneManager>.Instance.equipBox.GetComponentsInChildren<Drop>()) drop.GetDrop(); //获取掉落的装备
            if (Singleton<PlayerManager>.Instance.player.isDead) return;
            um.OpenPanel(um.postwarPanel);
        });
        mm.onPhasePostwarOver.AddListener(value =>
        {
            //开启广告 额外获得奖励
            if (Extension.R(0.1f))
            {
                //计算额外奖励
                var gold = (int) spoilsData.gold / 2;
                if (gold == 0) gold = 1;

                //打开广告
                AdvertisementManager.Open(() =>
                {
                    pm.AddGold(gold);
                    PostwarRewardOver();
                }, "额外获得: <color=#FF2200>" + gold + "</color>金币", PostwarRewardOver, PostwarRewardOver);
            }
            else
            {
                PostwarRewardOver();
            }
        });
        um.postwarPanel.onExit.AddListener(() =>
        {
            mm.Phase_PostwarOver();
        });
        mm.onPhaseMap.AddListener(value =>
        {
        });
    }

    /// <summary>
    /// Pays the stored spoils gold if any exist, calls Reborn on every pet, then picks the next
    /// phase from lastMapPhaseType. Farm and common battle go to the skill spoils pool, elite and
    /// boss battles go to artifact card selection at sceneLevel, and any other type starts no
    /// phase. The postwar panel is closed last.
    /// </summary>
    void PostwarRewardOver()
    {
        if (spoilsData != null)
        {
            pm.AddGold(spoilsData.gold);
        }
        foreach (var pet in pm.petList)
        {
            pet.Reborn();
        }
        
        if (mm.lastMapPhaseType == MissionManager.PhaseType.CommonFarm)
        {
            mm.Phase_SkillSpoilsPool();
        }
        if (mm.lastMapPhaseType == MissionManager.PhaseType.CommonBattle)
        {
            mm.Phase_SkillSpoilsPool();
        }
        if (mm.lastMapPhaseType == MissionManager.PhaseType.EliteBattle)
        {
            mm.Phase_SelectArtifactCard(mm.sceneLevel);
        }
        if (mm.lastMapPhaseType == MissionManager.PhaseType.BossBattle)
        {
            mm.Phase_SelectArtifactCard(mm.sceneLevel);
        }
        um.ClosePanel(um.postwarPanel);
    }

    /// <summary>
    /// Hides the HP image box and stops fighting before switching to the mission-complete phase.
    /// </summary>
    private void Event_MissionComplete(Scene scene)
    {
        MonoSingleton<SceneManager>.Instance.hpImgBox.gameObject.SetActive(false);
        pm.Fight(false);
        mm.Phase_MissionComplete();
    }

    //触发战后事件
    void PostwarHandle(Scene scene)
    {
        //清空玩家Buff
        pm.player.ClearBuff();
        // Buffs of the player and of every pet are cleared before recovery.
        foreach (var pet in pm.petList)
        {
            pet.ClearBuff();
        }

        // pm is disabled, then a RestData built from the three battleRecover properties is passed
        // to PostwarRecover.
        pm.enabled = false;
        var data = new RestData();
        data.hp = pm.player.property.battleRecoverHP.value;
        data.mp = pm.player.property.battleRecoverMP.value;
        data.petMp = pm.player.property.battleRecoverPetMP.value;
        pm.PostwarRecover(data);
    }

    /// <summary>
    /// Refreshes the gold and level texts and rebuilds the skill bar on every level change.
    /// </summary>
    private void Event_PlayerLevelUp()
    {
        um.battleUIPanel.scoreText.text = pm.gold.Counting();
        um.battleUIPanel.levelText.text = pm.player.level.ToString();
        UpdatePlayerActiveSkill();
    }

    private void Event_MissionBossHpChange(Body body)
    {
    }

    private void Event_MissionOnBossAppear(Monster monster)
    {
    }

    /// <summary>
    /// The boss's death only hides the boss timer.
    /// </summary>
    private void Event_MissionOnBossDead(Monster Monster)
    {
        um.battleUIPanel.bossTime.gameObject.SetActive(false);
    }

    private void Event_PlayerHpChange()
    {
        //血量Slider
        um.battleUIPanel.hpProgressImg.fillAmount = BigIntegerUtils.Ratio(pm.player.hp, pm.player.hpMax);
        um.battleUIPanel.hpText.text = string.Format("{0}/{1}(+{2})", pm.player.hp.Counting(), pm.player.hpMax.Counting(), pm.player.property.cureHP.value);
    }

    private void Event_PlayerMpChange()
    {
        //蓝量Slider
        um.battleUIPanel.mpProgressImg.fillAmount = (float)(int)pm.player.mp / pm.player.mpMax;
        um.battleUIPanel.mpText.text = string.Format("{0}/{1}(+{2})", (int)pm.player.mp, pm.player.mpMax, pm.player.property.cureMP.value);
    }

    private void Event_PlayerExpChange()
    {
        //经验Slider
        um.battleUIPanel.expProgressImg.fillAmount = BigIntegerUtils.Ratio(pm.player.exp, pm.player.needExp);
        um.battleUIPanel.expText.text = pm.player.exp.Counting() + "/" + pm.player.needExp.Counting();
        um.battleUIPanel.expImage.fillAmount = BigIntegerUtils.Ratio(pm.player.exp, pm.player.needExp);
    }

    //秘境关卡创建
    void Event_CreateSecretMission(Scene scene)
    {
        // Secret mission setup: shows the remaining lives, hides the prize panel and skill box,
        // disables three skill controllers, starts the fight with manual movement and attack
        // (autoAttack off), and hides the pet box.
        um.battleUIPanel.lifeText.gameObject.SetActive(true);
        um.prizePanel.gameObject.SetActive(false);
        um.battleUIPanel.lifeText.text = "剩余次数：" + scene.presetLife;
        um.prizePanel.gameObject.SetActive(false);
        um.battleUIPanel.skillBox.gameObject.SetActive(false);
        
        pm.skillController.enabled = false;
        pm.skillCardController.enabled = false;
        pm.skillEquipController.enabled = false;
        pm.Fight(true);

        // EnabledPlayer also revives the main body if the player is still flagged dead.
        EnabledPlayer(true);
                
        pm.player.playerMoveController.enabled = true;
        pm.player.attackController.enabledAttack = true;
        pm.player.attackController.autoAttack = false;

        MonoSingleton<SceneManager>.Instance.petBox.gameObject.SetActive(false);
        
    }

    void Event_SecretSceneLife(Scene scene)
    {
        // Same text format as at creation, refreshed each time presetLife changes.
        um.battleUIPanel.lifeText.text = "剩余次数：" + scene.presetLife;
        um.battleUIPanel.lifeText.gameObject.SetActive(true);
    }

    void Event_SecretSceneOver(Scene scene)
    {
        // Both secret endings restore the skill box, complete the mission phase and then go to the
        // map, in that order.
        SecretMissionOver();
        um.battleUIPanel.lifeText.gameObject.SetActive(false);
        mm.Phase_MissionComplete();
        mm.Phase_Map();
    }

    void Event_SecretMissionComplete(Scene scene)
    {
        // Also hides the boss timer; the spoils listener from InitSpoilsEvent runs on this event
        // as well.
        SecretMissionOver();
        um.battleUIPanel.bossTime.gameObject.SetActive(false);
        mm.Phase_MissionComplete();
        mm.Phase_Map();
    }
    
    void SecretMissionOver()
    {
        um.battleUIPanel.lifeText.gameObject.SetActive(false);
        um.battleUIPanel.skillBox.gameObject.SetActive(true);
    }

    private void Event_CreateMission(Scene scene)
    {
        // Normal mission start: shows the boss timer and progress, hides the boss button, starts
        // the fight with three skill controllers and attack enabled, and shows the pet and HP
        // boxes that Event_MissionComplete and secret missions hide.
        um.battleUIPanel.bossTime.gameObject.SetActive(true);
        um.battleUIPanel.missionText.text = mm.missionProgress.ToString();
        um.battleUIPanel.bossBtn.gameObject.SetActive(false);

        pm.Fight(true);
        pm.skillController.enabled = true;
        pm.skillCardController.enabled = true;
        pm.skillEquipController.enabled = true;
        pm.player.attackController.enabledAttack = true;        
        MonoSingleton<SceneManager>.Instance.petBox.gameObject.SetActive(true);
        MonoSingleton<SceneManager>.Instance.hpImgBox.gameObject.SetActive(true);

    }

    private void Event_MissionTime(Scene scene)
    {
        um.battleUIPanel.countdownText.text = scene.currentMissionTime.ToString();
    }

    void ProgressChangeHandle(int value, int value1)
    {
        // The fill and the boss bar width both use value/value1; for example, 30 of 120 gives 0.25
        // and a width of imgWidth × 0.25, with the height kept. A value1 of 0 gives a non-finite
        // ratio.
        um.battleUIPanel.progressImg.fillAmount = (float) value / (float) value1;
        Vector2 newVector2 = new Vector2(um.battleUIPanel.imgWidth * ((float) value / (float) value1), um.battleUIPanel.bossHpImg.GetComponent<RectTransform>().sizeDelta.y);
        um.battleUIPanel.bossHpImg.GetComponent<RectTransform>().sizeDelta = newVector2;
    }

    private void Event_MissionOnFarm(Scene scene)
    {
        // The farm phase shows the countdown and kill box and hides the boss timer; the battle
        // phase below does the reverse.
        um.battleUIPanel.bossTime.gameObject.SetActive(false);
        um.battleUIPanel.countdownText.gameObject.SetActive(true);

        um.battleUIPanel.countdownText.gameObject.SetActive(true);
        um.battleUIPanel.killBox.gameObject.SetActive(true);
        EnabledPlayer(true);
    }

    private void Event_MissionOnBattle(Scene scene)
    {
        um.battleUIPanel.bossBtn.gameObject.SetActive(false);
        um.battleUIPanel.bossTime.gameObject.SetActive(true);
        um.battleUIPanel.countdownText.gameObject.SetActive(false);

        um.battleUIPanel.countdownText.gameObject.SetActive(false);
        um.battleUIPanel.killBox.gameObject.SetActive(false);
        EnabledPlayer(true);
    }

    /// <summary>
    /// Movement is enabled whatever value is; a dead player's main body is refreshed and the dead
    /// flag cleared, so entering a phase also revives.
    /// </summary>
    void EnabledPlayer(bool value)
    {
        pm.enabled = value;
        pm.player.Fight(value);
        pm.player.playerMoveController.enabled = true;
        if (pm.player.isDead)
        {
            pm.player.mainBody.Refresh();
            pm.player.isDead = false;
        }
        
    }

    private void Event_PlayerGoldChange()
    {
        um.battleUIPanel.scoreText.text = pm.gold.Counting();
    }

    /// <summary>
    /// Opens the fail panel, revives the player and enters the dead phase; two seconds later
    /// FailTimeHandle runs. Invoke finds the method by its name string, so renaming it means
    /// updating the string.
    /// </summary>
    private void Event_PlayerDead()
    {
        um.OpenPanel(um.failPanel);
        pm.player.Revive();
        //死亡 阶段变化
        mm.Phase_Dead();
        Invoke("FailTimeHandle", 2f);
    }

    void FailTimeHandle()
    {
        // The scene is destroyed before the panel closes and the dead-over phase starts.
        mm.DestroyScene();
        um.ClosePanel(um.failPanel);
        mm.Phase_DeadOver();
    }

    void Event_MissionSpoils(SpoilsData data)
    {
        um.failPanel.AddSpils(data.equipList);
    }

    void PrizeTriggerMessage()
    {
        um.prizePanel.gameObject.SetActive(true);
    }

    void Event_AddSkillForTalent(string value)
    {
        UpdatePlayerActiveSkill();
    }

    #endregion

    #region 基础逻辑
    void InitEvent()
    {
        // The prize panel's enter button creates secret mission 1, and cancel only hides the
        // panel.
        um.prizePanel.onEnter.AddListener(() => { mm.CreateSecretMission(1); });
        um.prizePanel.onCancel.AddListener(() => { um.prizePanel.gameObject.SetActive(false); });

        um.battleUIPanel.onUseSkill.AddListener(image =>
        {
            // Skill images without a skill are ignored rather than passed to UseSkill.
            if (image != null && image.skill != null)
            {
                pm.UseSkill(image.skill);
            }
        });

        um.battleUIPanel.onBossBtn.AddListener(() => { });

        um.battleUIPanel.onExitBtn.AddListener(() => { mm.IntoFarm(); });

        // Fills the skill bar once at start; later rebuilds come from level and skill events.
        UpdatePlayerActiveSkill();
    }

    void UpdatePlayerActiveSkill()
    {
        // Active skills come first, then card skills, joined into one list for the bar.
        var list = pm.activeSkillList.Concat(pm.activeCardSkillList).ToList();
        um.battleUIPanel.UpdateSkill(list);
    }
    #endregion
}
