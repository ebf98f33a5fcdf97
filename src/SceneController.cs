/*
 * Base monster spawner and mission timer for a scene. InitScene stores the id lists and the level,
 * then calls the Init hook. While canAddMonster is set, Update spawns a wave every monsterAddTime
 * to monsterAddTime plus 0.2 seconds. CreateMonster hooks each monster's death, destroy and hurt
 * events, and the monster stays in monsterList until OnMonsterKillHandle unhooks and removes it.
 * StartTime runs a countdown coroutine that ends the mission. Subclasses customise placement,
 * spawning and completion through the virtual hooks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SceneController : MonoBehaviour
{
    public SceneControllerEvent onComplete { get; set; } = new SceneControllerEvent();

    public SceneControllerEvent onTimeUp { get; set; } = new SceneControllerEvent();
    public SceneControllerMonsterEvent onAddMonster { get; set; } = new SceneControllerMonsterEvent();

    public SceneControllerMonsterEvent onAddBoss { get; set; } = new SceneControllerMonsterEvent();

    public SceneControllerMonsterEvent onBossDead { get; set; } = new SceneControllerMonsterEvent();

    Scene m_Scene;

    /// <summary>
    /// Looked up on first use and cached.
    /// </summary>
    protected Scene scene
    {
        get
        {
            if (m_Scene == null)
            {
                m_Scene = GetComponent<Scene>();
            }
            return m_Scene;
        }
    }

    public int killCount;

    /// <summary>
    /// Cap on live monsters in monsterList; AddMonster stops a wave early when the cap is reached.
    /// </summary>
    public int monsterCount = 300;

    protected string[] m_BossObjectList;

    protected string[] m_MonsterCommonList;

    protected string[] m_MonsterEliteList;

    protected string[] m_MonsterRareList;

    public float eliteRate = 0.01f;

    /// <summary>
    /// Checked with a second roll only when the elite roll fails, so with both lists present, rare
    /// picks happen about 0.99 times 0.3, near 30 percent of the time.
    /// </summary>
    public float rateRate = 0.3f;

    public float baseMonsterAddTime;

    public float extraMonsterAddTimeRate;

    public int baseMonsterAddCount;

    public float extraMonsterAddCounRate;

    public int baseMissionTime = 500;

    public int extraMissionTimeRate;


    protected int m_Level;

    public List<Role> monsterList = new List<Role>();

    public bool canAddMonster;

    /// <summary>
    /// Spawn timer; subclasses may preset it, since a large value makes the first check pass at
    /// once.
    /// </summary>
    protected float m_AddMonsterTime;

    float m_CurrentAddMonsterTime;

    public int currentMissionTime;

    Coroutine m_MissionTimeCoroutine;

    public float monsterAddTime
    {
        get
        {
            // Example: base 2 and rate 0.5 give 1 second, and a rate of 0 gives 0; a negative
            // result is replaced by 0.1.
            float time = baseMonsterAddTime * extraMonsterAddTimeRate;
            if (time < 0f)
            {
                return 0.1f;
            }
            return time;
        }
    }

    public int monsterAddCount
    {
        get
        {
            // The cast truncates: base 10 with rate 0.25 gives 12.
            return (int)(baseMonsterAddCount * (1 + extraMonsterAddCounRate));
        }
    }

    public int missionTime
    {
        get
        {
            // Uses integer math: 500 with rate 1 gives 1000.
            return baseMissionTime * (1 + extraMissionTimeRate);
        }
    }

    protected RectTransform m_MonsterRange
    {
        get
        {
            return scene.monsterRange;
        }
    }

    protected RectTransform m_BossRange
    {
        get
        {
            return scene.bossRange;
        }
    }

    public void InitScene(SceneMonsterData data, int level)
    {
        m_MonsterCommonList = data.common;
        m_MonsterEliteList = data.elite;
        m_MonsterRareList = data.rare;
        m_BossObjectList = data.boss;
        m_Level = level;
        Init();
    }

    protected virtual void Init()
    {

    }

    protected void AddMonster()
    {
        // The count is read again on each pass, so changing the rate during a wave changes the
        // wave size.
        for (int i = 0; i < monsterAddCount; i++)
        {
            if (monsterList.Count >= monsterCount)
            {
                return;
            }
            string id;
            float leaveTime = 0f;

            if (Random.value <= eliteRate && m_MonsterEliteList != null)
            {
                id = m_MonsterEliteList[Random.Range(0, m_MonsterEliteList.Length)];
            }
            else if (Random.value <= rateRate && m_MonsterRareList != null)
            {
                id = m_MonsterRareList[Random.Range(0, m_MonsterRareList.Length)];
                // Rare monsters get a leaveTime of 30 on their MonsterMoveController; other picks
                // use 0.
                leaveTime = 30f;
            }
            else
            {
               
                id = "";
                // Fallback order for the common pick: common list, then elite, then rare, taking
                // the first non-empty list.
                if (m_MonsterCommonList != null && m_MonsterCommonList.Length > 0)
                {
                    id = m_MonsterCommonList[Random.Range(0, m_MonsterCommonList.Length)];
                }
                if (id == "" && m_MonsterEliteList != null && m_MonsterEliteList.Length > 0)
                {
                    id = m_MonsterEliteList[Random.Range(0, m_MonsterEliteList.Length)];
                }
                if (id == "" && m_MonsterRareList != null && m_MonsterRareList.Length > 0)
                {
                    id = m_MonsterRareList[Random.Range(0, m_MonsterRareList.Length)];
                }
            }

            var m = CreateMonster(id, leaveTime);
            if (m == null)
            {
                // CreateMonster returns null once the scene is complete; the loop still runs its
                // remaining passes.
                continue;
            }
            monsterList.Add(m);
            // The subclass hook runs after the monster is listed and before Fight(true), so
            // placement happens while fighting is still off.
            CreateMonsterHandle(m);
            m.Fight(true);
        }
    }

    /// <summary>
    /// Places a monster at a given point. CreateMonsterHandle is not called here.
    /// </summary>
    public Monster AddMonster(string id, Vector3 point)
    {
        var m = CreateMonster(id);
        if (m == null)
        {
            return null;
        }
        m.gameObject.transform.localPosition = point;
        if (point.x < scene.monsterRange.rect.min.x)
        {
            point.x = scene.monsterRange.rect.min.x - 10;
        }
        if (point.x > scene.monsterRange.rect.max.x)
        {
            point.x = scene.monsterRange.rect.max.x + 10;
        }
        monsterList.Add(m);
        m.Fight(true);
        return m;
    }

    /// <summary>
    /// Death and destroy both route here; the first one unhooks the other, so a monster counts once.
    /// </summary>
    protected virtual void OnMonsterDeadHandle(GameProp m)
    {
        // Unhooking and list removal happen before killCount changes and the scene event fires, so
        // listeners see the updated list.
        OnMonsterKillHandle(m);
        killCount++;
        scene.onMonsterDead.Invoke(m as Monster);
        
    }

    protected virtual void OnMonsterHurtHandle(HurtData d)
    {
        scene.onMonsterHurt.Invoke(d);
    }

    protected virtual void OnMonsterHurtFinishHandle(HurtData d)
    {
        scene.onMonsterFinishHurt.Invoke(d);
    }

    protected virtual void OnMonsterKillHandle(GameProp g)
    {
        Monster m = g as Monster;
        m.onDead.RemoveListener(OnMonsterDeadHandle);
        m.onDestroy.RemoveListener(OnMonsterDeadHandle);
        m.onHurtBody.RemoveListener(OnMonsterHurtHandle);
        m.onHurtBodyFinish.RemoveListener(OnMonsterHurtFinishHandle);
        // Removal frees room under monsterCount for the next wave.
        monsterList.Remove(m);
    }

    protected virtual void CreateMonsterHandle(Monster m)
    {

    }

    public void RandomBottom(Transform t)
    {
        float posX = Random.Range(m_MonsterRange.rect.min.x, m_MonsterRange.rect.max.x);
        float posY = m_MonsterRange.rect.min.y;
        float posZ = Random.value;
        // Places the monster along the bottom edge of the monster range, with a random z between 0
        // and 1.
        t.localPosition = new Vector3(posX, posY, posZ);
    }

    protected Monster CreateMonster(string id, float leaveTime = 0f)
    {
        if (scene.isSceneComplete)
        {
            return null;
        }
        Monster monster = RoleFactory.GetMonster(id, m_MonsterRange);
        monster.level = m_Level;
        monster.onDead.AddListener(OnMonsterDeadHandle);
        monster.onDestroy.AddListener(OnMonsterDeadHandle);
        monster.onHurtBody.AddListener(OnMonsterHurtHandle);
        monster.onHurtBodyFinish.AddListener(OnMonsterHurtFinishHandle);
        (monster.moveController as MonsterMoveController).leaveTime = leaveTime;
        monster.animeImage.Run(AnimeRunType.UP);
        // Fighting starts off; callers turn it on after placing the monster.
        monster.Fight(false);
        return monster;
    }


    protected void RemoveMonster()
    {
        foreach (var item in monsterList)
        {
            item.Kill();
        }
        // The list is replaced after each monster is killed, so it ends empty.
        monsterList = new List<Role>();
    }

    public List<Role> roleList
    {
        get
        {
            // Returns the live list itself, so changes made by callers affect spawning and the
            // cap.
            return monsterList;
        }
    }

    void Update()
    {
        if (canAddMonster)
        {
            m_AddMonsterTime += Time.deltaTime;
            if (m_AddMonsterTime >= UnityEngine.Random.Range(monsterAddTime, monsterAddTime + 0.2f))
            {
                AddMonster();
                m_AddMonsterTime = 0;
                // With Constant.noMonster set, spawning stops after one wave.
                if (Constant.noMonster)
                {
                    canAddMonster = false;
                }
            }
        }
    }

    public void StartTime(int value)
    {
        currentMissionTime = value;
        // The coroutine handle is kept so SceneCompleteHandle can stop the countdown.
        m_MissionTimeCoroutine = StartCoroutine(StartMissionTimeHandle());
    }

    protected IEnumerator StartMissionTimeHandle()
    {
        while (currentMissionTime > 0)
        {
            yield return new WaitForSeconds(1);
            currentMissionTime--;
            // Example: StartTime(3) ticks 2, 1, 0; at 0, the time-over hook runs before
            // onMissionTime reports 0. A start value of 0 or less never ticks.
            if (currentMissionTime <= 0)
            {
                MissionTimeOverHandle();
            }
            scene.onMissionTime.Invoke(currentMissionTime);
        }
    }

    protected virtual void SceneCompleteHandle()
    {
        if (m_MissionTimeCoroutine != null)
        {
            StopCoroutine(m_MissionTimeCoroutine);
        }
    }

    /// <summary>
    /// No-op here; subclasses decide when canAddMonster is set.
    /// </summary>
    public virtual void AutoAddMonster()
    {
    }

    protected virtual void MissionTimeOverHandle()
    {
        onTimeUp.Invoke();
        onComplete.Invoke();
    }

    public class SceneControllerEvent : UnityEvent
    {
    }

    public class SceneControllerMonsterEvent : UnityEvent<Monster>
    {

    }
}
