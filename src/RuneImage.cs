/*
 * A rune slot. Setting rune loads a sprite from a Resources path built from part and the rune's
 * grade, and it locks the slot when the rune is null. select and isLock each store a flag and
 * toggle their overlay.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 符文图片类
/// </summary>
public class RuneImage : MonoBehaviour
{
    public Image        lockImage;      //锁定图片
    public Image        selectImage;    //选择
    public Image        runeImage;      //符文图片
    public Button       button;         //按钮

    /// <summary>
    /// Must be set before rune, because the sprite path is built from it when the rune is assigned.
    /// </summary>
    public int part;    //部件


    private Rune   m_Rune;//符文
    public Rune rune
    {
        get { return m_Rune; }
        set
        {
            m_Rune = value;           
            if (value != null)
            {
                // Part 2 with a grade-3 rune loads "Stage/Item/Rune/Parts2/3". A null rune keeps
                // the old sprite under the lock overlay.
                runeImage.sprite = Resources.Load<Sprite>("Stage/Item/Rune/Parts" + part + "/" + value.grade);
            }
            isLock = (m_Rune == null);
        }
    }

    private bool m_Select;//是否选择
    public bool select
    {
        get { return m_Select; }
        set
        {
            m_Select = value;
            selectImage.gameObject.SetActive(m_Select);
        }
    }

    private bool m_IsLock;//是否解锁
    public bool isLock
    {
        get { return m_IsLock; }
        set {
            m_IsLock = value;
            lockImage.gameObject.SetActive(m_IsLock);
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
