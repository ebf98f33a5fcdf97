/*
 * Shows one of three runes in detail. Clicking a rune image clears every selection, marks that
 * image, makes it currentRune and fills the texts through SetEquipTips. SetEquipTips shows one
 * element image picked by the rune's attribute code, writes the explanations, and builds the trait
 * text from the player's own copy of the rune skill. The recast button only raises onRecast. The
 * cancel button has no action.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RunePlane : MonoBehaviour
{
    public Text mainText;
    public Text propertyText;
    public Text notesText;
    public Text differenceText;
    public Text skillText;
    public RuneImage runeImage1;
    public RuneImage runeImage2;
    public RuneImage runeImage3;
    public RuneImage currentRune;
    public RectTransform rt;
    public Button recastBtn;
    public Button cancelBtn;
    public Image huo;
    public Image bing;
    public Image lei;
    void Start()
    {
        notesText.text = "";
        mainText.text = "";
        propertyText.text = "";
        differenceText.text = "";
        // All three rune images start unselected.
        ClearRuneImageSelect();
        runeImage1.button.onClick.AddListener(() =>
        {
            ClearRuneImageSelect();
            runeImage1.select = true;
            currentRune = runeImage1;
            // currentRune is set just before this call, so r equals currentRune.rune and the
            // difference text is not rewritten. It keeps whatever it held before.
            SetEquipTips(currentRune.rune);
        });
        runeImage2.button.onClick.AddListener(() =>
        {
            ClearRuneImageSelect();
            runeImage2.select = true;
            currentRune = runeImage2;
            SetEquipTips(currentRune.rune);
        });
        runeImage3.button.onClick.AddListener(() =>
        {
            ClearRuneImageSelect();
            runeImage3.select = true;
            currentRune = runeImage3;
            SetEquipTips(currentRune.rune);
        });
        recastBtn.onClick.AddListener(() =>
        {
            onRecast.Invoke();
        });
        cancelBtn.onClick.AddListener(() =>
        {

        });
    }
    private void ClearRuneImage()
    {
        huo.gameObject.SetActive(false);
        bing.gameObject.SetActive(false);
        lei.gameObject.SetActive(false);
    }
    private void ClearRuneImageSelect()
    {
        runeImage1.select = false;
        runeImage2.select = false;
        runeImage3.select = false;
    }
    void Update()
    {
        
    }
    public void SetEquipTips(Rune r)
    {
        // A null rune leaves the panel unchanged, and rt is not activated.
        if(r == null)
        {
            return;
        }
        // All three element images are hidden first. An attribute that matches none of the codes
        // leaves all of them hidden.
        ClearRuneImage();
        if (r.attribute == "3012")
        {
            huo.gameObject.SetActive(true);
        }
        if (r.attribute == "3013")
        {
            bing.gameObject.SetActive(true);
        }
        if (r.attribute == "3011")
        {
            lei.gameObject.SetActive(true);
        }
        notesText.text = r.explain;
        mainText.text = r.InevitableExplain();
        propertyText.text = r.RandomExplain();
        // currentRune must already be set, because its rune is read here to decide whether to show
        // the difference.
        if(r != currentRune.rune)
        {
            differenceText.text = r.DifferenceExplain(currentRune.rune);
        }
        // Each text object is hidden while its text is empty.
        mainText.gameObject.SetActive(mainText.text != "");
        propertyText.gameObject.SetActive(propertyText.text != "");
        differenceText.gameObject.SetActive(differenceText.text != "");
        string str = "<color=#FFFFFF>特性：</color>";
        if (r.skill.id != "")
        {
            str = "<color=#FFFFFF>特性：</color>";
            // The level and tips are read from the player's skillController copy found by id, not
            // from r.skill itself.
            Skill s = Singleton<PlayerManager>.Instance.player.skillController.GetSkillById(r.skill.id);
            str += "<color=#07FF00>" + SkillManager.GetSkillName(r.skill.id) + "</color>";
            str += "<color=#07FF00>(等级 " + s.level + "）</color>"+ "\n\n";
            str += s.valueTips;
        }
        else
        {
            str += "<color=#07FF00>无</color>";
        }
        skillText.text = str;

        rt.gameObject.SetActive(true);
        // The layout is rebuilt right after activation, so rt fits the new text in the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rt);
    }
    /// <summary>
    /// The recast button raises this event. Its subscribers do the recast.
    /// </summary>
    public RunePlaneEvent onRecast { get; set; } = new RunePlaneEvent();
    public class RunePlaneEvent : UnityEvent { }
}
