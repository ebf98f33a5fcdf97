/*
 * Sets up a level's play area. Awake finds the named child containers, scales the scene to fill
 * its parent, registers target prizes and mechanisms, and starts the battle music. InitScene
 * attaches a battle or farm SceneController and relays its events; StartScene announces the mode
 * and has that controller spawn monsters. Launched balls are tracked in ballList. In preset mode
 * each ball costs one presetLife, and the scene ends through onSecretSceneOver once no lives
 * remain and the balls are gone or asleep. Touching every target prize with a Ball completes the
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Scene : MonoBehaviour
{
    #region 事件
    public class SceneEvent : UnityEvent { }
    public SceneEvent onSceneComplete { get; set; } = new SceneEvent();
    public SceneEvent onProgressComplete { get; set; } = new SceneEvent();
    public SceneEvent onProgressChange { get; set; } = new SceneEvent();
    public SceneEvent onBossComplete { get; set; } = new SceneEvent();
    public SceneEvent onPrizeComplete { get; set; } = new SceneEvent();
    public SceneEvent onSecretSceneOver { get; set; } = new SceneEvent();
    public SceneEvent onSecretSceneLife { get; set; } = new SceneEvent();
    public SceneEvent onFarm { get; set; } = new SceneEvent();
    public SceneEvent onBattle { get; set; } = new SceneEvent();
    public SceneEvent onFail { get; set; } = new SceneEvent();

    public class ScenePrizeEvent : UnityEvent<Prize> {}
    public ScenePrizeEvent onPrizeDead { get; set; } = new ScenePrizeEvent();

    public class SceneTimeEvent : UnityEvent<int> { }
    public SceneTimeEvent onMissionTime { get; set; } = new SceneTimeEvent();
    
    public class SceneMonsterHpEvent : UnityEvent<Body> { }
    public SceneMonsterHpEvent onMonsterLife { get; set; } = new SceneMonsterHpEvent();
    public SceneMonsterHpEvent onBossLife { get; set; } = new SceneMonsterHpEvent();

    public class SceneMonsterEvent : UnityEvent<Monster> { }
    public SceneMonsterEvent onMonsterDead { get; set; } = new SceneMonsterEvent();
    public SceneMonsterEvent onBossDead { get; set; } = new SceneMonsterEvent();
    public SceneMonsterEvent onAddBoss { get; set; } = new SceneMonsterEvent();
    public SceneMonsterEvent onAddMonster { get; set; } = new SceneMonsterEvent();

    public class SceneMonsterHurtEvent : UnityEvent<HurtData> { }
    public SceneMonsterHurtEvent onMonsterHurt { get; set; } = new SceneMonsterHurtEvent();
    public SceneMonsterHurtEvent onMonsterFinishHurt { get; set; } = new SceneMonsterHurtEvent();
    #endregion

    public RectTransform m_PrizeRange;
    /// <summary>
    /// Starts at int.MaxValue and is decremented only in preset mode, so non-preset scenes do not
    /// run out in practice.
    /// </summary>
    public int presetLife = int.MaxValue;
    /// <summary>
    /// Each ball removes itself through its onDead listener added in AddBall.
    /// </summary>
    public readonly List<BaseBall> ballList = new List<BaseBall>();
    public RectTransform bossRange;
    public RectTransform monsterRange;
    [HideInInspector]
    public Transform ballBox;
    [HideInInspector]
    public Transform bulletBox;
    [HideInInspector]
    public Transform prizeBox;
    public List<Vector2> prizePoints = new List<Vector2>();
    private readonly List<PrizeVO> m_PrizeVOs = new List<PrizeVO>();
    public int type;
    BaseMechanism[] m_MechanismList;

    public SceneController sceneController;
    /// <summary>
    /// 怪物列表
    /// </summary>
    public List<Role> monsterList { get => sceneController.roleList; }
    /// <summary>
    /// Builds a new list on every read from the bodies of monsters that are not dead.
    /// </summary>
    public List<Body> bodyList
    {
        get 
        {
            var list = new List<Body>();
            foreach (Role item in monsterList)
            {
                if (!item.isDead)
                    foreach (Body b in item.bodyList)
                    {
                        list.Add(b);
                    }
            }
            return list;
        }
    }
    public AudioClip bossClip;
    public AudioClip battleClip;
    public AudioSource audioSource;
    private SceneMonsterData sceneMonsterData;
    public List<Prize> prizeList = new List<Prize>();
    public bool preset;
    public float presetBounciness;
    public PhysicsMaterial2D presetPhysicsMaterial2D;
    private readonly bool m_First;
    public SceneType sceneType;
    public bool isSceneComplete;
    /// <summary>
    /// Each named child looked up here, and a parent RectTransform, must exist; a missing one makes
    /// Awake throw before the later setup runs.
    /// </summary>
    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        m_PrizeRange = transform.Find("PrizeRange").GetComponent<RectTransform>();

        bossRange = transform.Find("BossRange").GetComponent<RectTransform>();
        monsterRange = transform.Find("MonsterRange").GetComponent<RectTransform>();
        ballBox = transform.Find("BallBox").transform;
        bulletBox = transform.Find("BulletBox").transform;
        prizeBox = transform.Find("PrizeBox").transform;

        InitPrize();

        RectTransform bg = transform.GetComponent<RectTransform>();
        RectTransform r = transform.parent.GetComponent<RectTransform>();

        var width = bg.rect.xMax - bg.rect.xMin;
        var height = bg.rect.yMax - bg.rect.yMin;

        var width1 = r.rect.xMax - r.rect.xMin;
        var height1 = r.rect.yMax - r.rect.yMin;
        // Scales the scene rect to fill its parent on each axis. A 1080x1920 scene inside a
        // 540x960 parent gets scale (0.5, 0.5); differing aspect ratios stretch it unevenly.
        transform.localScale = new Vector3(width1 / width, height1 / height, 1);

        m_MechanismList = GetComponentsInChildren<BaseMechanism>();

        // The player's death raises onFail; SceneManager.Instance.player must already exist when
        // Awake runs.
        SceneManager.Instance.player.onDead.AddListener(SceneFail);

        audioSource.clip = battleClip;
        audioSource.Play();
        audioSource.loop = true;
    }
    void SceneFail(GameProp value)
    {
        onFail.Invoke();
    }
    public float currentMissionTime
    {
        get => sceneController.currentMissionTime;
    }
    public int level { get; private set; }
    /// <summary>
    /// Must run before StartScene, which uses sceneController and the data stored here; every call
    /// adds another controller component.
    /// </summary>
    public void InitScene( int value, SceneMonsterData data, SceneType type)
    {
        level = value;
        sceneMonsterData = data;
        sceneType = type;

        if (sceneType == SceneType.BATTLE)
        {
            sceneController = gameObject.AddComponent<BattleSceneController>();
        }
        else
        {
            sceneController = gameObject.AddComponent<FarmSceneController>();
        }

        sceneController.onComplete.AddListener(SceneCompleteHandle);
        sceneController.onAddMonster.AddListener(m => { onAddMonster.Invoke(m); });
        // The boss's arrival also switches the music to bossClip.
        sceneController.onAddBoss.AddListener(m => { onAddBoss.Invoke(m); audioSource.clip = bossClip;
            audioSource.Play(); });
        sceneController.onBossDead.AddListener(m => { onBossDead.Invoke(m); });
        // All mechanisms are paused here; nothing in this class resumes them.
        foreach (BaseMechanism item in m_MechanismList) item.Pause();
    }
    public void StartScene()
    {
        if (sceneType == SceneType.BATTLE)
        {
            onBattle.Invoke();
        }
        else
        {
            onFarm.Invoke();
        }
        sceneController.InitScene(sceneMonsterData, level);
        sceneController.AutoAddMonster();
    }


    /// <summary>
    /// 怪物边界随机点
    /// </summary>
    /// <returns></returns>
    public Vector3 RandomBottom()
    {
        // x is uniform across the monster range, y sits on its bottom edge and z is Random.value
        // in [0, 1].
        return new Vector3(UnityEngine.Random.Range(monsterRange.rect.min.x, monsterRange.rect.max.x), monsterRange.rect.min.y, UnityEngine.Random.value);
    }

    public Vector3 RandomLower()
    {
        // y lies between the bottom edge and a third of it. With min.y = -600 the point falls
        // between -600 and -200.
        return new Vector3( UnityEngine.Random.Range(monsterRange.rect.min.x, monsterRange.rect.max.x), UnityEngine.Random.Range(monsterRange.rect.min.y, monsterRange.rect.min.y/3), UnityEngine.Random.value);
    }

    /// <summary>
    /// 向球盒子添加球
    /// </summary>
    /// <param name="ball"></param>
    /// <param name="v"></param>
    public void AddBall(BaseBall ball, Vector3 v)
    {
        // Once lives run out, the ball is neither tracked nor reparented.
        if (presetLife <= 0)
            return;
        ball.isDestroy = false;
        ballList.Add(ball);
        ball.onDead.AddListener(value => { ballList.Remove(value as BaseBall); });
        // Moves the ball's parent object under ballBox, keeping its local values, then resets its
        // scale and anchored position.
        ball.transform.parent.SetParent(ballBox, false);
        ball.transform.parent.localScale = new Vector3(1, 1, 1);
        // 确定球所添加到的节点（所在场景）在屏幕上的坐标位置
        ball.transform.parent.transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        // 球发射位置在场景上（canvas上）的坐标位置（把角色在canvas上的坐标位置转移到场景上的坐标位置）
        ball.rectTransform.anchoredPosition3D = new Vector3(v.x, v.y, 0);
        ball.ShowEffect();
        // Applies the shared preset material with the configured bounciness; every ball costs one
        // life and raises onSecretSceneLife.
        if (preset)
        {
            presetPhysicsMaterial2D.bounciness = presetBounciness;
            ball.GetComponent<CircleCollider2D>().sharedMaterial = presetPhysicsMaterial2D;
            ball.rigidbody.sharedMaterial = presetPhysicsMaterial2D;
            presetLife--;
            onSecretSceneLife.Invoke();
        }

    }
    /// <summary>
    /// The flag is set after the listeners run, so they still see isSceneComplete as false.
    /// </summary>
    void SceneCompleteHandle()
    {
        onSceneComplete.Invoke();
        isSceneComplete = true;
    }
    private void OnDestroy()
    {
        // Each child of ballBox must hold a BaseBall somewhere below it, or the Kill call fails.
        foreach (Transform item in ballBox)
        {
            item.GetComponentInChildren<BaseBall>().Kill();
        }
    }
    void SceneOver()
    {
        onSecretSceneOver.Invoke();
        isSceneComplete = true;
    }
    /// <summary>
    /// The end check runs each frame until the scene is complete. It needs lives to be used up and
    /// then either no balls left or every tracked ball a sleeping Ball; an empty ballList also
    /// leaves a true.
    /// </summary>
    void Update()
    {
        if (!isSceneComplete)
        {
            if (presetLife <= 0 && ballList.Count <= 0)
            {
                SceneOver();
            }
            // Finishes only when every ball is a sleeping Ball; any other BaseBall type keeps it waiting.
            var a = true;
            foreach (BaseBall item in ballList)
            {
                var ball = item as Ball;
                if (ball == null || !ball.isSleeping) a = false;
            }

            // The non-short-circuit & gives the same result as && for these two bools.
            if (presetLife <= 0 & a)
            {
                SceneOver();
            }
        }
    }
    /// <summary>
    /// Each child of Prize contributes its anchored position as a spawn point. Each child of
    /// TargetPrize is registered and counts as hit when something with a Ball component enters its
    /// trigger.
    /// </summary>
    void InitPrize()
    {
        foreach (Transform item in transform.Find("Prize"))
        {
            prizePoints.Add(item.GetComponent<RectTransform>().anchoredPosition);
        }
        foreach (Transform item in transform.Find("TargetPrize"))
        {
            var p = item.GetComponent<Prize>();
            m_TargetPrize.Add(p);
            p.onTriggerEnter.AddListener((value, value1) => {
                if (value1.GetComponent<Ball>())
                    OnTargetPrizeDeadHandle(value.GetComponent<Prize>());
            });
        }
    }
    List<Prize> m_TargetPrize = new List<Prize>();
    /// <summary>
    /// When the last target is removed, onPrizeComplete fires and then the scene completes.
    /// </summary>
    void OnTargetPrizeDeadHandle(Prize p)
    {
        m_TargetPrize.Remove( p);
        if (m_TargetPrize.Count <= 0)
        {
            onPrizeComplete.Invoke();
            SceneCompleteHandle();
        }
    }
    /// <summary>
    /// Redraws random points until one is not taken by a prize in prizeList. prizePoints must be
    /// non-empty and at least one point must be free, since the loop only ends on a free point.
    /// </summary>
    public Vector2 GetRandomPrize()
    {
        Vector2 p = prizePoints[UnityEngine.Random.Range(0, prizePoints.Count)];
        while (IsPrizeOverlap(p))
        {
            p = prizePoints[UnityEngine.Random.Range(0, prizePoints.Count)];
        }
        return p;
    }
    bool IsPrizeOverlap(Vector2 v)
    {
        foreach (Prize p in prizeList)
        {
            // Compares anchored positions with Vector2 ==, so only prizes at essentially the same
            // point count as overlapping.
            if (p.rectTransform.anchoredPosition == v)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Only reparents under prizeBox while keeping the world position; prizeList is not changed
    /// here.
    /// </summary>
    public void AddPrize(Prize prize)
    {
        prize.transform.SetParent(prizeBox.transform);
    }
}
