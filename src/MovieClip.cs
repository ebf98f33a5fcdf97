/*
 * Plays a single looping sprite animation loaded from one Resources folder, showing frames at
 * speed frames per second in a SpriteRenderer, a UI Image, or both. Awake starts it when wake is
 * set. PlayOnStart loads and naturally sorts the sprites on first use through Init, resets the
 * frame index and starts playback. Update then advances one frame per elapsed interval and wraps
 * at the end.
 */
using UnityEngine;
using System.Collections.Generic;


public class MovieClip : MonoBehaviour {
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

    private int m_AnimeLength = 0;

    public float speed = 40.0f;

    public bool wake = false;

    private bool m_Init = false;

    /// <summary>
    /// Folder path passed to Resources.LoadAll. It is read only in Init, so a later change needs
    /// ResetImage before PlayOnStart.
    /// </summary>
    public string url;

    private List<Sprite> spriteList;

    private void Awake()
    {
        if (wake)
        {
            PlayOnStart();
        }
    }


    /// <summary>
    /// Loads the sprites once per initialization cycle; the SpriteRenderer falls back to the
    /// attached component.
    /// </summary>
    private void Init()
    {
        if (m_Init)
        {
            return;
        }

        m_Init = true;
        //如果Sprite Renderer为空
        if (spriteRenderer == null)
        {
            //等于本身脚本挂载的游戏对象组件
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        spriteList = new List<Sprite>(Resources.LoadAll<Sprite>(url));
        spriteList.Sort(new NaturalComparer());
    }

    /// <summary>
    /// Only clears the flag; the sprites reload at the next PlayOnStart.
    /// </summary>
    public void ResetImage()
    {
        m_Init = false;
    }


    //[开始方法]
    public void PlayOnStart()
    {
        //初始化
        Init();
        //动画速度的倒数等于，倍数动画播放速度倒数
        m_AnimeTimeInterval = 1.0f / speed;
        //动画长度等于精灵SPRITE表长度
        m_AnimeLength = spriteList.Count;
        //动画下标等于0
        m_FrameIndex = 0;

        if (m_AnimeLength > 0)
        {
            Play();
        }
    }

    //[播放方法]
    public void Play()
    {
        if (m_Play)
        {
            return;
        }

        m_Play = true;
        gameObject.SetActive(true);
    }

    //[暂停方法]
    public void Pause()
    {
        m_Play = false;
    }

    void Update()
    {
        if (!m_Play)
        {//m_Play != true时直接return结束。
            return;
        }

        //在每帧上实现动画计时器计算并加上Time.deltaTime
        m_AnimeTimer += Time.deltaTime;

        // At speed 40 the interval is 0.025 s. Leftover time is kept, and at most one frame
        // advances per Update.
        if (m_AnimeTimer > m_AnimeTimeInterval)
        {
            m_AnimeTimer -= m_AnimeTimeInterval;
            //动画下标自增
            m_FrameIndex++;

            // Guards the modulo. There is no end-of-clip handling, so with 12 frames index 12
            // wraps to 0 and the clip loops until Pause.
            if (m_AnimeLength == 0)
            {
                return;
            }
            //则动画下标计算等于，计算动画下标/动画总长度数 的余数
            m_FrameIndex = m_FrameIndex % m_AnimeLength;


            if (spriteRenderer)
            {
                //将Sprites精灵表中第几个赋值给Sprite Renderer组件的Sprite渲染精灵
                spriteRenderer.sprite = spriteList[m_FrameIndex];
            }

            if (image)
            {
                image.sprite = spriteList[m_FrameIndex];
            }
        }
    }
}
