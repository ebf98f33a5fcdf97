/*
 * Runs the mission flow as a singleton. It builds battle and farm scenes through MissionFactory,
 * subscribes to each scene's events and re-raises them as its own UnityEvents, and destroys the
 * scenes afterwards. A secret scene can open alongside the current mission, and currentScene
 * points at whichever one is active, so the static targeting helpers read the right body list. A
 * finished mission waits one second in Update before its scene is destroyed and the best progress
 * is recorded. The Phase_ methods drive a step machine (map, battle, postwar, spoils, shops,
 * rest): each writes phase and invokes a string-payload event that outside listeners act on.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Numerics;
using System.Collections.Generic;
using System;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// Other code reaches this class through MonoSingleton&lt;MissionManager&gt;.Instance, and so do
/// the static helpers below, so they need one live instance.
/// </summary>
public class MissionManager : MonoSingleton<MissionManager>
{
    /// <summary>
    /// Set to the new mission in CreateMission, to the secret scene in CreateSecretMission, and
    /// back to currentMission in CloseSecretMission; GetShootPoint, GetAllSurvivalEnemy and
    /// OnFailHandle read it.
    /// </summary>
    public Scene currentScene;
    /// <summary>
    /// Completion delay: MissionComplete raises this flag, Update adds frame time to the counter,
    /// and once the counter reaches m_MissionCompleteWaitTime (1 second) both reset and
    /// MissionCompleteWaitHandle runs.
    /// </summary>
    bool m_StartMissionCompleteWaitTime;
    float m_CurrentMissionCompleteWaitTime;
    float m_MissionCompleteWaitTime = 1;

    //难度
    public float difficulty = 0.5f;
    /// <summary>
    /// Passed as the first argument to MissionFactory.CreateScene; this class never assigns it
    /// after the initializer.
    /// </summary>
    public int sceneProgress { get; private set; } = 1;//场景进度
    public int maxSceneCount { get; private set; } = 3;//场景怪数量最大限度
    /// <summary>
    /// Divisor in the CreateMission progress formula; Start resets it to 4 whatever the inspector
    /// holds.
    /// </summary>
    public int sceneMonsterType = 4;
    public SceneType sceneType;
    public SceneLevel sceneLevel;
    /// <summary>
    /// CreateMission resets it to 0 and Phase_Postwar adds it to the spoils gold; it is public, so
    /// other code can add to it during a mission.
    /// </summary>
    public int goldPool;

    private string[] bossList = new string[] { "b1001", "b1002", "b1003", "b1004" };

    /// <summary>
    /// CreateSecretMission sets it to the value the secret scene was built from.
    /// </summary>
    public int currentSecretSceneProgress { get; private set; } = 1;//当前密室任务进度
    public int unlockSecretSceneProgress { get; set; } = 1;
    public int maxSecretSceneCount { get; private set; } = 10;//密室任务数量最大限度

    /// <summary>
    /// Backing field for missionProgress; write through the property so onMissionProgressChange
    /// fires.
    /// </summary>
    int m_MissionProgress = 1;
    /// <summary>
    /// Captured from the scene controller in MissionComplete, before the scene is destroyed, so
    /// Phase_Postwar can still compute farm gold.
    /// </summary>
    private int killCount;//杀敌数

    /// <summary>
    /// Raised in MissionCompleteWaitHandle whenever the finished progress is equal or higher.
    /// </summary>
    public int highestProgress = 0;//历史最高关卡

    /// <summary>
    /// GameObject returned by the factory; currentSecretMission is its Scene component.
    /// </summary>
    GameObject sceneSecretObject;//地图
    /// <summary>
    /// True from CreateSecretMission until CloseSecretMission; while it is true, Update does not
    /// advance the completion timer.
    /// </summary>
    bool isSecretScene = false;//是否是秘境
    /// <summary>
    /// AddPrize appends each spawned prize; IsPrizeOverlap scans it for taken positions.
    /// </summary>
    List<Prize> _prizeList = new List<Prize>();//奖励箱列表

    /// <summary>
    /// 关卡流程类型
    /// </summary>
    public enum PhaseType
    {
        None = 0,
        Dead = 1,
        New = 2,
        Prewar = 3,
        Map = 4,

        CommonFarm = 5, 
        CommonBattle = 6,
        EliteBattle = 7,
        BossBattle = 8,
        SecretBattle = 9,

        SkillSpoilsPool = 10,
        SkillSpoilsTode = 11,

        SelectArtifactCard = 12,

        Eyes = 13,

        Embattle = 14,
        Postwar = 15,
        PostwarOver = 16,

        InheritSkill = 17,
        InheritPet = 18,
        InheritOver = 19,

        WarSettle = 20,

        SynthesisPet = 21,

        SkillShop = 22,
        PetShop = 23,

        Rest = 24,

    }

    /// <summary>
    /// Each Phase_ method writes this before raising its event, and Phase_MissionComplete branches
    /// on it.
    /// </summary>
    public PhaseType phase;
    /// <summary>
    /// Copied from phase at the end of Phase_MissionStart, so it still names the entered map node
    /// after later steps overwrite phase; Phase_Postwar checks it for a farm.
    /// </summary>
    public PhaseType lastMapPhaseType;

    /// <summary>
    /// Vector3.zero in role.attackPoint counts as unset. In that case the method takes the world
    /// position of the attack controller's shootPointRect, or of the role itself when there is no
    /// controller or no rect, and converts it into the local space of the active scene's ballBox.
    /// </summary>
    public static Vector3 GetShootPoint(Role role)
    {
        if (role.attackPoint == Vector3.zero)
        {
            Vector3 localPos;
            if (!role.attackController || (role.attackController && !role.attackController.shootPointRect))
            {
                // parent.TransformPoint(localPosition) yields the transform's world position.
                localPos = role.transform.parent.TransformPoint(role.transform.localPosition);
            }
            else
            {
                Transform listPoint = role.attackController.shootPointRect;
                if (listPoint)
                {
                    localPos = listPoint.parent.TransformPoint(listPoint.localPosition);
                }
                else
                {
                    localPos = role.transform.parent.TransformPoint(role.transform.localPosition);
                }
            }
            // Reads currentScene, so during a secret scene the point is relative to that scene's
            // ballBox.
            return MonoSingleton<MissionManager>.Instance.currentScene.ballBox.transform.InverseTransformPoint(localPos);
        }
        return role.attackPoint;
    }



    /// <summary>
    /// v1.0.7 获取角色列表
    /// </summary>
    /// <param name="value">类型</param>
    /// <returns></returns>
    public static List<Role> GetRoleList(string value)
    {
        // Collects every role whose Unity tag equals value: first the player, then the current
        // mission's monsters, then the battle pets. currentMission must be set, because its
        // monsterList is read directly.
        var list = new List<Role>();
        if (Singleton<PlayerManager>.Instance.player.tag == value)
        {
            list.Add(Singleton<PlayerManager>.Instance.player);
        }
        foreach (var item in MonoSingleton<MissionManager>.Instance.currentMission.monsterList)
        {
            if (item.tag == value)
            {
                list.Add(item);
            }
        }
        foreach (var item in Singleton<PlayerManager>.Instance.battlePetList)
        {
            if (item.tag == value)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// Picks the living, non-dying role whose main body has the highest hpRatio. The strict &gt;
    /// keeps the first of equal values, so ratios 0.5, 0.8, 0.8 select the second entry. If no role
    /// qualifies, body stays null and reading body.role throws.
    /// </summary>
    public static Role GetMaximumHpEnemy()
    {
        List<Body> list = GetAllSurvivalEnemy();
        Body body = null;
        for (int i = 0; i < list.Count; i++)
        {
            // The list holds bodies, but the comparison uses the owning role's mainBody, so a role
            // reached through several bodies is compared by the same ratio.
            Role role = list[i].role;
            if (!role.isDead && !role.isDying)
            {
                if (body == null)
                {
                    body = role.mainBody;
                }
                else if (role.mainBody.hpRatio > body.hpRatio)
                {
                    body = role.mainBody;
                }
            }
        }
        return body.role;
    }

    /// <summary>
    /// Same search as above, over the allies from GetAllSurvivalAlly without the player.
    /// </summary>
    public static Role GetMaximumHpAlly()
    {
        List<Body> list = GetAllSurvivalAlly();
        Body body = null;
        for (int i = 0; i < list.Count; i++)
        {
            Role role = list[i].role;
            if (!role.isDead && !role.isDying)
            {
                if (body == null)
                {
                    body = role.mainBody;
                }
                else if (role.mainBody.hpRatio > body.hpRatio)
                {
                    body = role.mainBody;
                }
            }
        }
        return body.role;
    }

    /// <summary>
    /// Mirror of the ally search with &lt;, so the lowest hpRatio wins: 0.9, 0.3, 0.3 selects the
    /// second. hasPlayer adds the player, who still goes through the dead and dying check here.
    /// </summary>
    public static Role GetMinimumHpAlly(bool hasPlayer = false)
    {
        List<Body> list = GetAllSurvivalAlly(hasPlayer);
        Body body = null;
        for (int i = 0; i < list.Count; i++)
        {
            Role role = list[i].role;
            if (!role.isDead && !role.isDying)
            {
                if (body == null)
                {
                    body = role.mainBody;
                }
                else if (role.mainBody.hpRatio < body.hpRatio)
                {
                    body = role.mainBody;
                }
            }
        }

        return body.role;
    }

    /// <summary>
    /// Main bodies of allyList roles that are neither dead nor dying; with hasPlayer, the player's
    /// main body is appended last without that check.
    /// </summary>
    public static List<Body> GetAllSurvivalAlly(bool hasPlayer = false)
    {
        List<Body> bodyList = new List<Body>();
        for (int i = 0; i < Singleton<PlayerManager>.Instance.allyList.Count; i++)
        {
            Role item = Singleton<PlayerManager>.Instance.allyList[i];
            if (!item.isDead && !item.isDying)
            {
                bodyList.Add(item.mainBody);
            }
        }
        if (hasPlayer) bodyList.Add(Singleton<PlayerManager>.Instance.player.mainBody);
        return bodyList;
    }

    /// <summary>
    /// Returns the active scene's bodyList with no dead or dying filter, so the callers above
    /// filter it themselves.
    /// </summary>
    public static List<Body> GetAllSurvivalEnemy()
    {
        return MonoSingleton<MissionManager>.Instance.currentScene.bodyList;
    }



    /// <summary>
    /// Fixes the CreateMission divisor at 4 regardless of the serialized value.
    /// </summary>
    void Start()
    {
        sceneMonsterType = 4;
    }

    /// <summary>
    /// Opens a farm at the current progress without touching phase, unlike the FarmScene branch of
    /// Phase_MissionStart.
    /// </summary>
    public void IntoFarm()
    {
        OpenMission(missionProgress, SceneType.FARM, SceneLevel.COMMON);
    }

    void Update()
    {
        // With a secret scene open the timer pauses, so a secret scene opened during the wait
        // postpones MissionCompleteWaitHandle until CloseSecretMission.
        if (m_StartMissionCompleteWaitTime && !isSecretScene)
        {
            m_CurrentMissionCompleteWaitTime += Time.deltaTime;
            if (m_CurrentMissionCompleteWaitTime >= m_MissionCompleteWaitTime)
            {
                m_StartMissionCompleteWaitTime = false;
                m_CurrentMissionCompleteWaitTime = 0;
                MissionCompleteWaitHandle();
            }
        }
    }

    /// <summary>
    /// Null between DestroyScene and the next CreateMission; kept while a secret scene is open.
    /// </summary>
    public Scene currentMission { get; private set; }//任务

    public void OpenMission(int value, SceneType type = SceneType.BATTLE, SceneLevel level = SceneLevel.COMMON)
    {
        // sceneType and sceneLevel must be set before CreateMission, because it and
        // MissionTypeHandle read them. The old scene goes first, so its listeners are removed
        // before new ones are added. Assigning missionProgress raises onMissionProgressChange even
        // when the value is unchanged.
        sceneType = type;
        sceneLevel = level;
        DestroyScene();
        missionProgress = value;
        CreateMission();
    }
    /// <summary>
    /// Leaves currentMission in place; the secret scene exists alongside it.
    /// </summary>
    public void OpenSecretMission(int value)
    {
        CreateSecretMission(value);
    }
    public void DestroyScene()
    {
        // Undoes each subscription made in CreateMission before destroying the GameObject. Unity
        // applies Destroy at the end of the frame, while currentMission becomes null at once.
        if (currentMission)
        {
            currentMission.onSceneComplete.RemoveListener(MissionComplete);

            currentMission.onAddBoss.RemoveListener(OnBossAppearHandle);
            currentMission.onMonsterDead.RemoveListener(OnMonsterDeadHandle);
            currentMission.onMonsterHurt.RemoveListener(OnMonsterHurtHandle);
            currentMission.onMonsterFinishHurt.RemoveListener(OnMonsterHurtFinishHandle);
            currentMission.onBossLife.RemoveListener(BossHpChangeHandle);
            currentMission.onBossDead.RemoveListener(OnBossDeadHandle);
            currentMission.onMissionTime.RemoveListener(OnMissionTimeHandle);
            currentMission.onFarm.RemoveListener(OnFarmHandle);
            currentMission.onBattle.RemoveListener(OnBattleHandle);
            currentMission.onFail.RemoveListener(OnFailHandle);
            currentMission.onAddMonster.RemoveListener(AddMonsterHandle);

            // Removes the dying listener from the pets currently in battlePetList.
            foreach (Pet item in Singleton<PlayerManager>.Instance.battlePetList)
            {
                item.mainBody.onDying.RemoveListener(PetDyingHandle);
            }

            Destroy(currentMission.gameObject);
            currentMission = null;
        }
    }
    private void CreateMission()
    {
        // Each mission starts with an empty gold pool.
        goldPool = 0;

        // % binds before -, so this is sceneMonsterType minus (first digit of missionProgress/10,
        // mod sceneMonsterType). Examples: 37 gives "3", so 4-3=1; 123 gives "12", first digit 1,
        // so 3; 5 gives "0", so 4. The result stays in 1..4. A negative progress would make the
        // first character '-', which int.Parse rejects.
        int progress = (sceneMonsterType - int.Parse((missionProgress / 10).ToString().Substring(0, 1)) % sceneMonsterType);

        currentMission = MissionFactory.CreateScene(sceneProgress, missionProgress, progress, sceneType);

        // Each subscription here has a matching RemoveListener in DestroyScene. Adding one without
        // the other leaves handlers on old scenes or runs them twice.
        currentMission.onSceneComplete.AddListener(MissionComplete);
        currentMission.onAddBoss.AddListener(OnBossAppearHandle);
        currentMission.onMonsterDead.AddListener(OnMonsterDeadHandle);
        currentMission.onMonsterHurt.AddListener(OnMonsterHurtHandle);
        currentMission.onMonsterFinishHurt.AddListener(OnMonsterHurtFinishHandle);
        currentMission.onBossLife.AddListener(BossHpChangeHandle);
        currentMission.onBossDead.AddListener(OnBossDeadHandle);
        currentMission.onMissionTime.AddListener(OnMissionTimeHandle);
        currentMission.onFarm.AddListener(OnFarmHandle);
        currentMission.onBattle.AddListener(OnBattleHandle);
        currentMission.onFail.AddListener(OnFailHandle);
        currentMission.onAddMonster.AddListener(AddMonsterHandle);

        if (sceneType == SceneType.FARM)
        {
            // Only farm scenes start the controller's timer, with 20.
            currentMission.sceneController.StartTime(20);
        }


        //宠物
        foreach (Pet item in Singleton<PlayerManager>.Instance.battlePetList)
        {
            item.mainBody.onDying.AddListener(PetDyingHandle);
        }


        // onCreateMission fires before currentScene is updated, so its listeners get the new scene
        // as the argument while currentScene still holds the previous one.
        onCreateMission.Invoke(currentMission);
        currentScene = currentMission;

        onSceneStart.Invoke();

        // Spawn settings are applied before StartScene, so the scene begins with the values for
        // its level.
        MissionTypeHandle();

        currentMission.StartScene();
    }

    /// <summary>
    /// Relays the scene's monster additions, so outside code subscribes here once instead of on
    /// each new scene.
    /// </summary>
    void AddMonsterHandle(Monster m)
    {
        onAddMonster.Invoke(m);
    }

    /// <summary>
    /// Relays a battle pet's dying event, subscribed per pet in CreateMission.
    /// </summary>
    private void PetDyingHandle(HurtData data)
    {
        onPetDying.Invoke(data);
    }
    private void MissionTypeHandle()
    {
        // The as cast yields null when the controller is not a BattleSceneController; it is only
        // dereferenced inside the BATTLE branch.
        BattleSceneController battleScene = currentMission.sceneController as BattleSceneController;
        if (sceneType == SceneType.BATTLE)
        {
            if (sceneLevel == SceneLevel.BOSS)
            {
                // Boss level: targetProgress 0 and one monster per add step.
                battleScene.targetProgress = 0;
                battleScene.isBoss = true;
                battleScene.baseMonsterAddTime = 1;
                battleScene.baseMonsterAddCount = 1;
            }
            else if (sceneLevel == SceneLevel.ELITE)
            {
                // Elite level: 6 monsters per 0.8 add time toward a target of 350, with the elite
                // and rate chances set here.
                battleScene.eliteRate = 0.06f;
                battleScene.rateRate = 0.3f;
                battleScene.targetProgress = 350;
                battleScene.isBoss = false;
                battleScene.baseMonsterAddTime = 0.8f;
                battleScene.baseMonsterAddCount = 6;
            }
            else
            {
                // SceneManager.Test reduces a common battle to a target of 1 with single spawns.
                if (SceneManager.Test)
                {
                    battleScene.targetProgress = 1;
                    battleScene.isBoss = false;
                    battleScene.baseMonsterAddTime = 1;
                    battleScene.baseMonsterAddCount = 1;
                }
                else
                {
                    battleScene.isBoss = false;
                    battleScene.baseMonsterAddTime = 1;
                    battleScene.baseMonsterAddCount = 9;
                    // Target scales with progress: below 5 gives 100, below 15 gives 120, below 25
                    // gives 140, otherwise 180. Progress 12 therefore gets 120.
                    battleScene.targetProgress = 180;
                    if (missionProgress < 5)
                    {
                        battleScene.targetProgress = 100;
                    }
                    else if (missionProgress < 15)
                    {
                        battleScene.targetProgress = 120;
                    }
                    else if (missionProgress < 25)
                    {
                        battleScene.targetProgress = 140;
                    }
                }

            }

        }

    }

    private void MissionComplete()
    {
        // Read now because DestroyScene will remove the controller before Phase_Postwar needs the
        // count.
        killCount = currentMission.sceneController.killCount;
        onMissionOverWait.Invoke(currentMission);
        // Starts the one-second wait counted in Update.
        m_StartMissionCompleteWaitTime = true;
    }

    public void MissionCompleteWaitHandle()
    {
        // DestroyScene runs first, so when the events below fire the scene is scheduled for
        // destruction and currentMission is already null.
        DestroyScene();

        // With >=, replaying the highest level records it again; only lower progress leaves it
        // unchanged.
        if (missionProgress >= highestProgress)
        {
            highestProgress = missionProgress;
        }

        onSceneOver.Invoke();
        onMissionComplete.Invoke(currentMission);
    }

    /// <summary>
    /// The setter raises onMissionProgressChange on every assignment, including ++ in
    /// Phase_MissionComplete.
    /// </summary>
    public int missionProgress
    {
        get
        {
            return m_MissionProgress;
        }
        set
        {
            m_MissionProgress = value;
            onMissionProgressChange.Invoke();
        }
    }

    /// <summary>
    /// Relays the scene's farm and battle signals with the current mission as payload.
    /// </summary>
    private void OnFarmHandle()
    {
        onMissionOnFarm.Invoke(currentMission);
    }

    private void OnBattleHandle()
    {
        onMissionOnBattle.Invoke(currentMission);
    }

    /// <summary>
    /// Raises fail and scene-over, then destroys only the controller component; the Scene object
    /// and its subscriptions remain until DestroyScene.
    /// </summary>
    private void OnFailHandle()
    {
        onMissionFail.Invoke(currentMission);
        onSceneOver.Invoke();
        Destroy(currentScene.sceneController);
    }

    private void OnMonsterDeadHandle(Monster m)
    {
        onMonsterDead.Invoke(m);
    }

    private void OnMonsterHurtHandle(HurtData d)
    {
        onMonsterHurt.Invoke(d);
    }
    /// <summary>
    /// After relaying, spawns a damage number under hpBox at the top of the hurt body.
    /// </summary>
    private void OnMonsterHurtFinishHandle(HurtData d)
    {
        onMonsterFinishHurt.Invoke(d);

        GameObject hud = ObjectProp.Instantiate("Effect/Hp/HPPreb", MonoSingleton<SceneManager>.Instance.hpBox, "");

        // Offsets the body's local position upward by half the sprite height before converting to
        // world space; a sprite of height 2 lifts the point by 1, and without a SpriteRenderer the
        // offset is 0.
        Vector3 world = d.sufferBody.transform.parent.TransformPoint(d.sufferBody.transform.localPosition + new Vector3(0, d.sufferBody.spriteRenderer != null ? d.sufferBody.spriteRenderer.size.y / 2 : 0, 0));

        Vector3 local = MonoSingleton<SceneManager>.Instance.hpBox.transform.InverseTransformPoint(world);

        // Random jitter of up to 20 units on x and y keeps overlapping hits readable; z is
        // flattened to 0.
        hud.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(local.x + UnityEngine.Random.Range(-20f, 20f), local.y + UnityEngine.Random.Range(-20f, 20f), 0);

        // The attack value passes through BigIntegerUtils.Counting, and the crit flag goes to the
        // HUD.
        hud.GetComponent<HudText>().SetHudText(BigIntegerUtils.Counting(d.attack), d.crit);
    }

    /// <summary>
    /// The int from the scene is dropped; listeners receive the mission instead.
    /// </summary>
    private void OnMissionTimeHandle(int value)
    {
        onMissionTime.Invoke(currentMission);
    }

    private void OnBossDeadHandle(Monster m)
    {
        onBossDead.Invoke(m);
    }

    private void OnBossAppearHandle(Monster m)
    {
        onBossAppear.Invoke(m);
    }

    private void BossHpChangeHandle(Body body)
    {
        onBossHpChange.Invoke(body);
    }

    /// <summary>
    /// Secret scene component, set in CreateSecretMission.
    /// </summary>
    public Scene currentSecretMission { get; private set; }//秘境任务

    public void CreateSecretMission(int value)
    {
        // Set first so the completion timer pauses. currentScene switches last, after
        // onSecretMissionCreate, so those listeners still see the previous currentScene.
        isSecretScene = true;
        currentSecretSceneProgress = value;
        sceneSecretObject = MissionFactory.CreateSecretScene(value);
        currentSecretMission = sceneSecretObject.GetComponent<Scene>();
        currentSecretMission.onSceneComplete.AddListener(SecretMissionCompleteHandle);
        currentSecretMission.onSecretSceneOver.AddListener(OnSecretSceneOverHandle);
        currentSecretMission.onSecretSceneLife.AddListener(OnSecretSceneLifeHandle);
        onSecretMissionCreate.Invoke(currentSecretMission);
        currentScene = currentSecretMission;

    }

    /// <summary>
    /// Both the over and complete handlers end in CloseSecretMission; they differ only in the event
    /// raised.
    /// </summary>
    private void OnSecretSceneOverHandle()
    {
        onSecretMissionOver.Invoke(currentSecretMission);
        CloseSecretMission();
    }

    private void OnSecretSceneLifeHandle()
    {
        onSecretMissionLife.Invoke(currentSecretMission);
    }

    private void SecretMissionCompleteHandle()
    {
        onSecretMissionComplete.Invoke(currentSecretMission);
        CloseSecretMission();
    }

    public void CloseSecretMission()
    {
        // The check lets this run with no secret scene. Either way, currentScene returns to
        // currentMission and the completion timer can advance again.
        if (currentSecretMission)
            Destroy(currentSecretMission.gameObject);
        currentScene = currentMission;
        isSecretScene = false;
    }

    /// <summary>
    /// Compares positions with Vector2 ==, so only an equal anchored position counts as taken.
    /// </summary>
    bool IsPrizeOverlap(Vector2 v)
    {
        foreach (Prize item in _prizeList)
        {
            if (item.rectTransform.anchoredPosition == v)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// One cycle: a prize appears after 5 to 10 seconds, and at 11 seconds the cycle restarts. The
    /// prize therefore always lands before the restart, giving one prize per cycle.
    /// </summary>
    void StartPrize()
    {
        Invoke("AddPrize", UnityEngine.Random.Range(5f, 10f));
        Invoke("ReStartPrize", 11f);
    }

    void ReStartPrize()
    {
        StartPrize();
    }

    void AddPrize()
    {
        // The prize is parented under SceneManager's prizeBox, given a life of 10, and registered
        // both here and with the mission.
        GameObject p = (GameObject)ObjectProp.Instantiate("Stage/Prize/LuckDraw", MonoSingleton<SceneManager>.Instance.prizeBox, "");
        Prize prize = p.GetComponent<Prize>();
        _prizeList.Add(prize);
        prize.time = 10;
        // Uses the mission scene's GetRandomPrize, not the private method below.
        p.GetComponent<RectTransform>().anchoredPosition = currentMission.GetRandomPrize();
        // The collision delegate casts the GameProp back to Prize; the Collision2D is unused.
        prize.onCollision.AddListener((GameProp value, Collision2D c) => { PrizeTriggerHandle(value as Prize); });
        currentMission.AddPrize(prize);
    }
    /// <summary>
    /// 触发奖励
    /// </summary>
    /// <param name="p"></param>
    void PrizeTriggerHandle(Prize p)
    {
        // Calls PrizeTriggerMessage on this GameObject and its children; DontRequireReceiver keeps
        // Unity quiet when none implements it.
        BroadcastMessage("PrizeTriggerMessage", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Redraws spawn points until IsPrizeOverlap reports a free one. The mission needs a free point
    /// among the candidates, or the loop never ends.
    /// </summary>
    Vector2 GetRandomPrize()
    {
        Vector2 prizeSpawn = currentMission.prizePoints[UnityEngine.Random.Range(0, currentMission.prizePoints.Count - 1)];
        while (IsPrizeOverlap(prizeSpawn))
        {
            prizeSpawn = currentMission.prizePoints[UnityEngine.Random.Range(0, currentMission.prizePoints.Count - 1)];
        }
        return prizeSpawn;
    }




    /// <summary>
    /// Concrete UnityEvent subclasses give each event signature a type that the properties below
    /// use.
    /// </summary>
    public class MissionManagerSceneEvent : UnityEvent<Scene> { }
    public class MissionManagerEvent : UnityEvent { }
    public class MissionManagerMonsterEvent : UnityEvent<Monster> { }
    public class MissionManagerPetEvent : UnityEvent<HurtData> { }

    public class MissionManagerMonsterHurtEvent : UnityEvent<HurtData> { }
    public class MissionManagerBossHpEvent : UnityEvent<Body> { }
    public class MissionManagerPhaseEvent : UnityEvent<string> { }

    /// <summary>
    /// Every event is created at declaration, so Invoke works without setup unless a caller assigns
    /// null through the public setter.
    /// </summary>
    public MissionManagerSceneEvent onCreateMission { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onMissionOverWait { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onMissionComplete { get; set; } = new MissionManagerSceneEvent();

    public MissionManagerSceneEvent onSecretMissionCreate { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onSecretMissionOver { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onSecretMissionLife { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onSecretMissionComplete { get; set; } = new MissionManagerSceneEvent();

    public MissionManagerSceneEvent onMissionOnFarm { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onMissionOnBattle { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onMissionFail { get; set; } = new MissionManagerSceneEvent();
    public MissionManagerSceneEvent onMissionTime { get; set; } = new MissionManagerSceneEvent();

    public MissionManagerEvent onSceneOver { get; set; } = new MissionManagerEvent();
    public MissionManagerEvent onSceneStart { get; set; } = new MissionManagerEvent();
    public MissionManagerEvent onMissionProgressChange { get; set; } = new MissionManagerEvent();
    public MissionManagerMonsterEvent onMonsterDead { get; set; } = new MissionManagerMonsterEvent();

    //Boss事件
    public MissionManagerMonsterEvent onBossDead { get; set; } = new MissionManagerMonsterEvent();
    public MissionManagerMonsterEvent onBossAppear { get; set; } = new MissionManagerMonsterEvent();
    public MissionManagerMonsterEvent onAddMonster { get; set; } = new MissionManagerMonsterEvent();

    //宠物死亡事件
    public MissionManagerPetEvent onPetDying { get; set; } = new MissionManagerPetEvent();

    public MissionManagerMonsterHurtEvent onMonsterHurt { get; set; } = new MissionManagerMonsterHurtEvent();
    public MissionManagerMonsterHurtEvent onMonsterFinishHurt { get; set; } = new MissionManagerMonsterHurtEvent();

    public MissionManagerBossHpEvent onBossHpChange { get; set; } = new MissionManagerBossHpEvent();


    public MissionManagerPhaseEvent onPhaseDead { get; set; } = new MissionManagerPhaseEvent();

    /// <summary>
    /// 创建新的角色
    /// </summary>
    public MissionManagerPhaseEvent onPhaseNew { get; set; } = new MissionManagerPhaseEvent();
    public MissionManagerPhaseEvent onPhaseNone { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 继承技能
    /// </summary>
    public MissionManagerPhaseEvent onPhaseInheritSkill { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 继承宠物
    /// </summary>
    public MissionManagerPhaseEvent onPhaseInheritPet { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 战前
    /// </summary>
    public MissionManagerPhaseEvent onPhasePrewar { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 战争结算
    /// </summary>
    public MissionManagerPhaseEvent onPhaseWarSettle { get; set; } = new MissionManagerPhaseEvent();
    public MissionManagerPhaseEvent onPhaseWarSettleOver { get; set; } = new MissionManagerPhaseEvent();

    /// <summary>
    /// 地图
    /// </summary>
    public MissionManagerPhaseEvent onPhaseMap { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 操作任务
    /// </summary>
    public MissionManagerPhaseEvent onPhaseMission { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 神谕之眼
    /// </summary>
    public MissionManagerPhaseEvent onPhaseEyes { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 技能商店
    /// </summary>
    public MissionManagerPhaseEvent onPhaseSkillShop { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 宠物商店
    /// </summary>
    public MissionManagerPhaseEvent onPhasePetShop { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 休息
    /// </summary>
    public MissionManagerPhaseEvent onPhaseRest { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 合成宠物
    /// </summary>
    public MissionManagerPhaseEvent onPhaseSynthesisPet { get; set; } = new MissionManagerPhaseEvent();

    /// <summary>
    /// 战后-进入结算状态
    /// </summary>
    public MissionManagerPhaseEvent onPhasePostwar { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 战后-生成结算数据（SpoilsData）
    /// </summary>
    public MissionManagerPhaseEvent onPhasePostwarOver { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 精英或首领击败后 显示选择技能卡框
    /// </summary>
    public MissionManagerPhaseEvent onPhaseSelectArtifactCard { get; set; } = new MissionManagerPhaseEvent();




    /// <summary>
    /// 技能战利品-生成抽卡池
    /// </summary>
    public MissionManagerPhaseEvent onPhaseSkillSpoilsPool { get; set; } = new MissionManagerPhaseEvent();
    /// <summary>
    /// 技能战利品-抽出技能卡
    /// </summary>
    public MissionManagerPhaseEvent onPhaseSkillSpoilsTode { get; set; } = new MissionManagerPhaseEvent();

    /// <summary>
    /// 出战
    /// </summary>
    public MissionManagerPhaseEvent onPhaseEmbattle { get; set; } = new MissionManagerPhaseEvent();





    /// <summary>
    /// 关卡流程操作
    /// </summary>
    public void Phase_Continue()
    {
        // Hands the next step to GameManager.ReadPhase.
        GameManager.ReadPhase();
    }
    /// <summary>
    /// 自己挂了进入死亡做结算存档
    /// </summary>
    public void Phase_Dead()
    {
        phase = PhaseType.Dead;
        onPhaseDead.Invoke("");
    }
    public void Phase_DeadOver()
    {
        // A death leads into the war settle step with "dead" as its type.
        Phase_WarSettle("dead");
    }
    public void Phase_WarSettle(string type)
    {
        phase = PhaseType.WarSettle;
        onPhaseWarSettle.Invoke(type);
    }
    public void Phase_WarSettleOver(string type)
    {
        // Only announces the end of settlement; phase stays WarSettle.
        onPhaseWarSettleOver.Invoke(type);
    }

    /// <summary>
    /// 空流程
    /// </summary>
    public void Phase_None()
    {
        phase = PhaseType.None;
        onPhaseNone.Invoke("");
    }
    /// <summary>
    /// 进入继承技能
    /// </summary>
    public void Phase_InheritSkill()
    {
        phase = PhaseType.InheritSkill;
        onPhaseInheritSkill.Invoke("");
    }
    /// <summary>
    /// 进入继承宠物
    /// </summary>
    public void Phase_InheritPet()
    {
        phase = PhaseType.InheritPet;
        onPhaseInheritPet.Invoke("");
    }
    /// <summary>
    /// 新开始
    /// </summary>
    public void Phase_New()
    {
        // onPhaseNew fires first, then the flow chains straight into InheritSkill, so phase ends
        // as InheritSkill.
        onPhaseNew.Invoke("");
        Phase_InheritSkill();
    }


    /// <summary>
    /// 战斗准备
    /// </summary>
    public void Phase_Prewar()
    {
        phase = PhaseType.Prewar;
        onPhasePrewar.Invoke("");
    }
    /// <summary>
    /// 导航地图
    /// </summary>
    public void Phase_Map()
    {
        phase = PhaseType.Map;
        // Sends the code of the mission MapManager has selected; the overload below sends a given
        // code.
        onPhaseMap.Invoke(MonoSingleton<MapManager>.Instance.GetSelectMission());
    }
    /// <summary>
    /// 导航地图
    /// </summary>
    public void Phase_Map(string code)
    {
        phase = PhaseType.Map;
        onPhaseMap.Invoke(code);
    }


    public void Phase_MissionStart(MapManager.MissionType type)
    {
        // Maps the chosen map node to a phase and the action that enters it.
        switch (type)
        {
            case MapManager.MissionType.FarmScene:
                phase = PhaseType.CommonFarm;
                OpenMission(missionProgress, SceneType.FARM, SceneLevel.COMMON);
                break;
            case MapManager.MissionType.BattleScene:
                phase = PhaseType.CommonBattle;
                OpenMission(missionProgress);
                break;
            case MapManager.MissionType.InfernalMobs:
                phase = PhaseType.EliteBattle;
                OpenMission(missionProgress, SceneType.BATTLE, SceneLevel.ELITE);
                break;
            case MapManager.MissionType.BossScene:
                phase = PhaseType.BossBattle;
                OpenMission(missionProgress, SceneType.BATTLE, SceneLevel.BOSS);
                break;
            case MapManager.MissionType.Adventure:
                phase = PhaseType.SecretBattle;
                // Integer Random.Range excludes its upper bound, so the secret scene value is 3
                // through 10.
                OpenSecretMission(UnityEngine.Random.Range(3, 11));
                break;
            case MapManager.MissionType.Eyes:
                phase = PhaseType.Eyes;
                Phase_IntoEyes();
                break;
            case MapManager.MissionType.PetSynthesis:
                phase = PhaseType.SynthesisPet;
                Phase_IntoSynthesisPet();
                break;
            case MapManager.MissionType.SkillShop:
                phase = PhaseType.SkillShop;
                Phase_IntoShop(ShopType.SKILL);
                break;
            case MapManager.MissionType.PetShop:
                phase = PhaseType.PetShop;
                Phase_IntoShop(ShopType.PET);
                break;
            case MapManager.MissionType.Rest:
                phase = PhaseType.Rest;
                Phase_IntoRest();
                break;
        }
        // Recorded after the switch; for a type with no case, phase is unchanged and copied as is.
        lastMapPhaseType = phase;
        // The payload is the event object's own ToString() text, not a mission code.
        onPhaseMission.Invoke(onPhaseMission.ToString());
    }

    public void Phase_IntoEyes()
    {
        // Picks any entry of EyesManager.eyesDataList and sends its id; the list must not be
        // empty.
        onPhaseEyes.Invoke(EyesManager.eyesDataList[UnityEngine.Random.Range(0, EyesManager.eyesDataList.Count)].id);
    }
    public void Phase_IntoSynthesisPet()
    {
        onPhaseSynthesisPet.Invoke("");
    }
    public void Phase_IntoShop(ShopType value)
    {
        // Both SKILL and PET go through onPhaseSkillShop, with the code ShopManager holds after
        // UpdateShopItem.
        Singleton<ShopManager>.Instance.UpdateShopItem(value);
        onPhaseSkillShop.Invoke(Singleton<ShopManager>.Instance.code);
    }
    public void Phase_IntoShop(string code)
    {
        // Sets the shop code directly, without calling UpdateShopItem.
        Singleton<ShopManager>.Instance.code = code;
        onPhaseSkillShop.Invoke(code);
    }
    public void Phase_IntoRest()
    {
        // Draws from the same eyes list as Phase_IntoEyes but raises onPhaseRest.
        onPhaseRest.Invoke(EyesManager.eyesDataList[UnityEngine.Random.Range(0, EyesManager.eyesDataList.Count)].id);
    }

    /// <summary>
    /// 关卡解锁
    /// </summary>
    public void Phase_MissionComplete()
    {
        // After a death, completion does nothing, not even a progress increase.
        if (phase == PhaseType.Dead) return;
        missionProgress++;

        // These are separate ifs on a changing phase: Phase_Postwar sets phase to Postwar, so the
        // checks below no longer match. Rest and SecretBattle match no check and only advance
        // progress.
        if (phase == PhaseType.CommonFarm)
        {
            Phase_Postwar();
        }
        if (phase == PhaseType.CommonBattle || phase == PhaseType.EliteBattle || phase == PhaseType.BossBattle)
        {
            Phase_Postwar();
        }


        if (phase == PhaseType.Eyes || phase == PhaseType.SkillShop)
        {
            // Pending skill draws from an Eyes or skill shop node go through the spoils step
            // before Embattle.
            if (Singleton<PlayerManager>.Instance.todoSkills.Count > 0)
            {
                Phase_SkillSpoilsTode(Singleton<PlayerManager>.Instance.GetTodoSkillCode);
            }
            else
            {
                Phase_Embattle();
            }
        }

        if (phase == PhaseType.SynthesisPet || phase == PhaseType.PetShop)
        {
            Phase_Embattle();
        }

    }

    /// <summary>
    /// 战后
    /// </summary>
    public void Phase_Postwar()
    {
        // phase is overwritten first, so the farm check relies on lastMapPhaseType.
        phase = PhaseType.Postwar;
        SpoilsData spoils = MonoSingleton<SpoilsManager>.Instance.CreateMissionSpoils();
        if (lastMapPhaseType == PhaseType.CommonFarm)
        {
            // Integer division: 250 kills give 2 gold, and fewer than 100 give 0. Other battles
            // keep the gold CreateMissionSpoils set.
            spoils.gold = killCount / 100;
        }

        spoils.gold += goldPool;

        onPhasePostwar.Invoke(spoils.code);
    }

    public void Phase_Postwar(string code)
    {
        // Raises the event with an existing spoils code and leaves phase unchanged.
        onPhasePostwar.Invoke(code);
    }

    public void Phase_PostwarOver()
    {
        // Only raises its event; phase stays Postwar.
        onPhasePostwarOver.Invoke("");
    }

    public void Phase_SelectArtifactCard(SceneLevel level)
    {
        phase = PhaseType.SelectArtifactCard;
        // ELITE and BOSS send different GetArtifactReward results; any other level sets phase but
        // raises nothing.
        switch (level)
        {
            case SceneLevel.ELITE:
                onPhaseSelectArtifactCard.Invoke(SkillManager.GetArtifactReward(1, 3));
                break;
            case SceneLevel.BOSS:
                onPhaseSelectArtifactCard.Invoke(SkillManager.GetArtifactReward(3, 3));
                break;
        }
    }
    public void Phase_SelectArtifactCard(string code)
    {
        phase = PhaseType.SelectArtifactCard;
        onPhaseSelectArtifactCard.Invoke(code);
    }
    /// <summary>
    /// 战利品--生成抽卡技能池
    /// </summary>
    public void Phase_SkillSpoilsPool(string pool)
    {
        phase = PhaseType.SkillSpoilsPool;
        // Adds the given pool to the player's existing pool skills.
        Singleton<PlayerManager>.Instance.AddPoolSkill(pool);
        onPhaseSkillSpoilsPool.Invoke("");
    }
    /// <summary>
    /// 战利品--生成抽卡技能池(重新生成)
    /// </summary>
    public void Phase_SkillSpoilsPool()
    {
        phase = PhaseType.SkillSpoilsPool;
        Singleton<PlayerManager>.Instance.ClearPoolSkill();
        // Clears the pool, then refills it with a count taken from the player's cardShowCount,
        // truncated by the int cast (3.7 becomes 3).
        Singleton<PlayerManager>.Instance.AddPoolSkill(Singleton<TreasureManager>.Instance.GetCommonMissionSkill((int)Singleton<PlayerManager>.Instance.player.property.cardShowCount.value));
        onPhaseSkillSpoilsPool.Invoke("");
    }


    /// <summary>
    /// 战利品--播报剩余抽卡
    /// </summary>
    public void Phase_SkillSpoilsTode(string tode)
    {
        phase = PhaseType.SkillSpoilsTode;
        // Adds one pending skill, then announces the spoils step.
        Singleton<PlayerManager>.Instance.AddTodoSkill(tode);
        onPhaseSkillSpoilsTode.Invoke("");

    }
    /// <summary>
    /// 战利品--播报剩余抽卡(不加第一个进池)
    /// </summary>
    public void Phase_SkillSpoilsTode()
    {
        // Announces the spoils step without adding a skill.
        phase = PhaseType.SkillSpoilsTode;
        onPhaseSkillSpoilsTode.Invoke("");
    }

    /// <summary>
    /// 出战前
    /// </summary>
    public void Phase_Embattle()
    {
        // Final step before battle; Phase_MissionComplete reaches it after shop, eyes and pet
        // nodes.
        phase = PhaseType.Embattle;
        onPhaseEmbattle.Invoke("");
    }
}
