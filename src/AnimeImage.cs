/*
 * Plays frame-by-frame sprite animations for one of three clips (stand, attack, run), loading each
 * clip's sprites from Resources on first use and stepping through them in Update. Stand, Attack
 * and Run each call Init, select the current clip and call PlayOnStart, which derives the frame
 * interval and length and starts playback. Update then advances a timer and writes the current
 * frame into the SpriteRenderer, the UI Image, or both. When a clip passes its last frame, its
 * AnimImageType decides whether the object is destroyed, hidden, paused, or sent back to the stand
 * clip. NaturalComparer orders loaded sprites by the numbers in their names, so frame 10 follows
 * frame 9.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// State shared by the methods: m_CurrentAnime selects the clip, m_Play gates Update, and m_Init
/// makes sprite loading happen once until ResetImage clears it.
/// </summary>
public class AnimeImage : MonoBehaviour {
    public SpriteRenderer spriteRenderer = null;
    public UnityEngine.UI.Image image = null;
    //------------动画变量--------------

    //是否播放
    private bool m_Play = false;
    //动画计时器
    private float m_AnimeTimer = 0;//*帧时间的倍数
    //动画帧间隔
    private float m_AnimeTimeInterval = 0;//*倍数动画速度的倒数
    //动画图片数组下标
    private int m_FrameIndex = 0;//数组下标

    /// <summary>
    /// Frame count of the current clip, cached by PlayOnStart; Update wraps the frame index against
    /// it.
    /// </summary>
    private int m_AnimeLength = 0;

    public AnimeData attackAnime;

    public AnimeData runAnime;

    public AnimeData standAnime;

    /// <summary>
    /// Chooses the clip started in Awake: "stand", "attack" or "run", where run uses the UP
    /// direction. Any other value starts nothing.
    /// </summary>
    public string wake = "";

    /// <summary>
    /// Subfolder appended to runAnime.url when run sprites load. It only takes effect at the next
    /// Init, so a direction change after the first load keeps the old sprites unless ResetImage is
    /// called first.
    /// </summary>
    private string runType = AnimeRunType.UP;

    private AnimeData m_CurrentAnime;

    private bool m_Init = false;

    private void Awake()
    {
        switch (wake)
        {
            case "stand":
                Stand();
                break;
            case "attack":
                Attack();
                break;
            case "run":
                Run(AnimeRunType.UP);
                break;
        }
    }

    /// <summary>
    /// Runs once per initialization cycle. It falls back to the attached SpriteRenderer, loads and
    /// sorts each clip whose url is non-empty, and makes stand the default clip.
    /// </summary>
    private void Init() {
        if (m_Init)
        {
            return;
        }

        m_Init = true;
        //如果Sprite Renderer为空
        if (spriteRenderer == null) {
            //等于本身脚本挂载的游戏对象组件
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        if (runAnime.url == "Effect/Skill/Boss/b1004/fire")
        {
            Debug.Log(1);
        }

        // Each list is sorted with NaturalComparer so that frames play in the numeric order of
        // their names, for example a2 before a10.
        if (attackAnime.url != "")
        {
            attackAnime.spriteList = new List<Sprite>(Resources.LoadAll<Sprite>(attackAnime.url));
            attackAnime.spriteList.Sort(new NaturalComparer());
        }

        if (runAnime.url != "")
        {
            // Run frames live in a direction subfolder; for example, url units/hero with runType
            // "up" loads units/hero/up.
            runAnime.spriteList = new List<Sprite>(Resources.LoadAll<Sprite>(runAnime.url + "/" + runType));
            runAnime.spriteList.Sort(new NaturalComparer());
        }

        if (standAnime.url != "")
        {
            standAnime.spriteList = new List<Sprite>(Resources.LoadAll<Sprite>(standAnime.url));
            standAnime.spriteList.Sort(new NaturalComparer());
        }

        // Init resets the current clip to stand, so callers must assign m_CurrentAnime after
        // calling Init, not before.
        m_CurrentAnime = standAnime;
    }

    /// <summary>
    /// Only clears the flag; sprites reload at the next Stand, Attack, Run or PlayOnStart.
    /// </summary>
    public void ResetImage() {
        m_Init = false;
    }

    //[t待机方法]
    public void Stand() {
        Init();
        // A clip with no url returns early and leaves the previous clip and playback state
        // untouched.
        if (string.IsNullOrEmpty(standAnime.url))
        {
            return;
        }
        m_CurrentAnime = standAnime;
        PlayOnStart();
    }

    //[t攻击方法]
    public void Attack()
    {
        Init();
        if (string.IsNullOrEmpty(attackAnime.url))
        {
            return;
        }
        m_CurrentAnime = attackAnime;
        PlayOnStart();
    }

    //[t跑步方法]
    //传入方向类型
    public void Run(string type) {
        // runType is set before Init so that a first-time load uses the requested direction.
        runType = type;
        Init();
        if (runAnime.url == "")
        {
            return;
        }
        m_CurrentAnime = runAnime;
        PlayOnStart();
    }

    //[开始方法]
    public void PlayOnStart() {
        //初始化
        Init();
        //动画速度的倒数等于，倍数动画播放速度倒数
        m_AnimeTimeInterval = 1.0f / m_CurrentAnime.animeSpeed;
        //动画长度等于精灵SPRITE表长度
        m_AnimeLength = m_CurrentAnime.spriteList.Count;
        //动画下标等于0
        m_FrameIndex = 0;

        // Length and index are refreshed on every call, so switching clips restarts from frame 0.
        // An empty sprite list does not start playback.
        if (m_AnimeLength > 0) {
            Play();
        }
    }

    //[播放方法]
    public void Play() {
        // A repeated call returns early. On start the GameObject is activated, because a HIDDEN
        // clip deactivates it when it finishes.
        if (m_Play) {
            return;
        }
        m_Play = true;
        gameObject.SetActive(true);
    }

    //[暂停方法]
    public void Pause() {
        // Only stops Update from advancing; the timer and frame index keep their values.
        m_Play = false;
    }

    void Update() {
        if (!m_Play) {//m_Play != true时直接return结束。
            return;
        }

        if (m_CurrentAnime == null)
        {
            return;
        }

        //在每帧上实现动画计时器计算并加上Time.deltaTime
        m_AnimeTimer += Time.deltaTime;

        // At most one frame advances per Update, even when deltaTime spans several intervals.
        // Subtracting the interval instead of zeroing the timer carries the leftover time forward.
        if (m_AnimeTimer > m_AnimeTimeInterval) {
            m_AnimeTimer -= m_AnimeTimeInterval;
            //动画下标自增
            m_FrameIndex++;


            //当动画下标大于动画长度的时候
            if (m_FrameIndex >= m_AnimeLength) {
                //动画类型是删除的时候，销毁
                if (m_CurrentAnime.type == AnimImageType.DELETION)
                {
                    // Destroy takes effect after the current Update loop, so the sprite assignment
                    // below still runs on this tick.
                    Destroy(gameObject);
                }

                if (m_CurrentAnime.type == AnimImageType.HIDDEN)
                {
                    // HIDDEN deactivates the object and pauses; a later Play reactivates it.
                    gameObject.SetActive(false);
                    this.Pause();
                }

                if (m_CurrentAnime.type == AnimImageType.STOP)
                {
                    this.Pause();
                }

                // ONEC pauses at frame 0 and then switches back to the stand clip. If the finished
                // clip is stand itself, it stays paused.
                if (m_CurrentAnime.type == AnimImageType.ONEC)
                {
                    this.Pause();
                    m_FrameIndex = 0;
                    if (m_CurrentAnime != standAnime)
                    {
                        this.Stand();
                    }
                }
            }

            // Guards the modulo below. With 8 frames, index 8 wraps to 0, so types not matched
            // above keep looping, and STOP or HIDDEN clips end on frame 0.
            if (m_AnimeLength == 0) {
                return;
            }
            //则动画下标计算等于，计算动画下标/动画总长度数 的余数
            m_FrameIndex = m_FrameIndex % m_AnimeLength;


            // Both targets are written when present, so one component can drive a world sprite, a
            // UI Image, or both.
            if (spriteRenderer) {
                //将Sprites精灵表中第几个赋值给Sprite Renderer组件的Sprite渲染精灵
                spriteRenderer.sprite = m_CurrentAnime.spriteList[m_FrameIndex];
            }

            if (image) {
                image.sprite = m_CurrentAnime.spriteList[m_FrameIndex];
            }
        }
    }

    /// <summary>
    /// Serializable so each clip can be configured in the Inspector; spriteList is filled at
    /// runtime by Init and hidden there.
    /// </summary>
    [System.Serializable]
    public class AnimeData
    {
        public AnimImageType type;
        public string url = "";
        /// <summary>
        /// Frames per second: the default of 40 gives an interval of 1 / 40 = 0.025 s per frame.
        /// </summary>
        public float animeSpeed = 40.0f;
        [HideInInspector]
        public List<Sprite> spriteList = new List<Sprite>();
    }
}


/// <summary>
/// Direction names used as subfolder names under runAnime.url.
/// </summary>
public class AnimeRunType
{
    public static string UP = "up";
    public static string DOWN = "down";
    public static string LEFT = "left";
    public static string RIGHT = "right";
}

//用来解决UnityResource.Load加载排序问题
public class NaturalComparer : IComparer<Sprite>
{
    /// <summary>
    /// Compares the two names run by run. Digit runs are parsed as long values and compared
    /// numerically, and other characters are compared by code. If every compared run matches, the
    /// shorter name sorts first. Example: "a9" comes before "a10" because 9 &lt; 10, while plain
    /// ordinal order would put "a10" first. A null name sorts before a non-null one.
    /// </summary>
    public int Compare(Sprite xs, Sprite ys)
    {
        var x = xs.name;
        var y = ys.name;
        if (x == null && y == null)
        {
            return 0;
        }

        if (x == null)
        {
            return -1;
        }

        if (y == null)
        {
            return 1;
        }

        var lenx = x.Length;
        var leny = y.Length;

        // Separate indices are needed because equal numbers can have different digit counts, for
        // example "07" and "7".
        for (int i = 0, j = 0; i < lenx && j < leny; i++, j++)
        {
            if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
            {
                long resultx = 0;
                long resulty = 0;
                while (i < lenx && char.IsDigit(x[i]))
                {
                    resultx = resultx * 10 + x[i] - '0';
                    i++;
                }
               
                while (j < leny && char.IsDigit(y[j]))
                {
                    resulty = resulty * 10 + y[j] - '0';
                    j++;
                }
                if (resultx != resulty)
                {
                    return resultx > resulty ? 1 : -1;
                }
            }

            // After a digit run, i and j already point past it, so this compares the following
            // characters before the loop advances both.
            if (i < lenx && j < leny)
            {
                if (x[i] != y[j])
                {
                    if (x[i] > y[j])
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
        }
        return lenx - leny;
    }
}
