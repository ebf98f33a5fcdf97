/*
 * One chest tile in the draw screen, identified by id. Tapping selects it: the tile scales to 1.3
 * and shows cancel, plus the enter button when the account's soulStone covers
 * abilityUnlockGold(id). Enter checks the price again, raises onBuy with the id and refreshes the
 * texts; see raises onSee with the id. Texts refresh on enable and after each buy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class LuckDrawBox : MonoBehaviour
{
    public string id;
    public Button button;
    public Sprite enterBtnOpenSp;
    public Sprite enterBtnCloseSp;

    public GameObject effect;

    public Button seeBtn;
    public Button enterBtn;
    public Button cancelBtn;

    public Text needText;
    public Text countText;

    public LuckDrawBoxEvent onBuy { get; set; } = new LuckDrawBoxEvent();
    public LuckDrawBoxEvent onSee { get; set; } = new LuckDrawBoxEvent();

    /// <summary>
    /// Backing field for select; set only through the property so buttons and scale stay in step.
    /// </summary>
    private bool m_Select;
    void Start()
    {
        button.onClick.AddListener(()=> {
            select = true;
        });

        enterBtn.onClick.AddListener(()=> {
            // Checked again at click time because the balance can change between selecting and
            // pressing enter.
            if (Singleton<AccountManager>.Instance.soulStone < Singleton<AccountManager>.Instance.abilityUnlockGold(id)) {
                return;
            }
            onBuy.Invoke(id);
            // UnityEvent listeners run during Invoke, so the texts refresh after the purchase is
            // handled.
            UpdateGoldText();
        });

        cancelBtn.onClick.AddListener(()=> {
            select = false;
        });

        seeBtn.onClick.AddListener(()=> {
            onSee.Invoke(id);
        });
    }

    private void OnEnable()
    {
        UpdateGoldText();
    }

    /// <summary>
    /// The enter button shows only when selected and affordable, and cancel follows the selection
    /// alone. The scale tweens over 0.3 seconds to 1.3 or back to 1.
    /// </summary>
    public bool select
    {
        get { return m_Select; }
        set
        {
            m_Select = value;
            if (canSoul)
            {
                enterBtn.gameObject.SetActive(m_Select);
            }
            else {
                enterBtn.gameObject.SetActive(false);
            }
            
            cancelBtn.gameObject.SetActive(m_Select);

            if (value)
            {
                button.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.3f);
            }
            else {
                button.transform.DOScale(new Vector3(1, 1, 1), 0.3f);
            }
        }
    }

    /// <summary>
    /// Affordable when soulStone is at least abilityUnlockGold(id); equal counts as enough.
    /// </summary>
    private bool canSoul {
        get {
            return Singleton<AccountManager>.Instance.soulStone >= Singleton<AccountManager>.Instance.abilityUnlockGold(id);
        }
    }

    /// <summary>
    /// countText shows the chest's current and maximum counts from TreasureManager. needText shows
    /// the price, black when affordable and red when not.
    /// </summary>
    public void UpdateGoldText()
    {
        countText.text = string.Format("{0} / {1}", Singleton<TreasureManager>.Instance.GetCountCurrent(Singleton<TreasureManager>.Instance.GetData(id)), Singleton<TreasureManager>.Instance.GetCountMax(Singleton<TreasureManager>.Instance.GetData(id)));
        needText.text = (canSoul ? "<color=#000000>" : "<color=#ff0000>") + Singleton<AccountManager>.Instance.abilityUnlockGold(id).ToString()+ "</color>";
    }

    public class LuckDrawBoxEvent : UnityEvent<string> {
    }
}
