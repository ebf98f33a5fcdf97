/*
 * Shows one equipment item in a list row. EquipImage displays the item's icon. EquipPlaneData
 * fills in the name, level, grade color, sell value, skill text and main stat, and forwards sell
 * and upgrade button clicks as events carrying the item. AddEquip is the entry point; SetIsEquip
 * then switches between the equipped label and the sell button.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EquipImage : GameImage
{
    private Equip _equip;
    /// <summary>
    /// Setting null clears and hides the Image. Otherwise the icon is loaded from Resources using a
    /// path built from grade and parts.
    /// </summary>
    public Equip equip
    {
        get
        {
            return _equip;
        }
        set
        {
            _equip = value;
            if (value == null)
            {
                GetComponent<Image>().sprite = null;
                GetComponent<Image>().enabled = false;
                return;
            }
            GetComponent<Image>().enabled = true;
            GetComponent<Image>().sprite = Resources.Load<Sprite>(EquipUtils.GetEquipImageUrl(value.grade, value.parts));
        }
    }
}

public class EquipPlaneData : MonoBehaviour
{ 
    public EquipImage equipImage = null;
    public Image image = null;
    public Text text = null;
    public Button btn;
    public Equip equip;
    public Text isEquipText;
    public Text goldText;
    public Button sellBtn;
    public Button upgradeBtn;
    public Text skillText;


    public EquipPlaneDataEvent onSell { get; set; } = new EquipPlaneDataEvent();
    public EquipPlaneDataEvent onUpgrade { get; set; } = new EquipPlaneDataEvent();

    public void SetIsEquip(bool value)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so calls
        // that arrive after destruction do nothing.
        if (this == null)
        {
            return;
        }

        isEquipText.gameObject.SetActive(value);
        sellBtn.gameObject.SetActive(!value);
    }

    public void AddEquip(Equip e)
    {
        equip = e;
        equipImage.equip = e;
        text.text = e.name + string.Format("( Lv.{0} )  ", e.level);
        text.color = EquipUtils.GetEquipColor(e.grade);

        goldText.text = EquipUtils.GetEquipStuff(e).stuff4.ToString();

        // The listeners read the equip field at click time, so they report whichever item was
        // assigned last.
        sellBtn.onClick.AddListener(() =>
        {
            onSell.Invoke(equip);
        });

        upgradeBtn.onClick.AddListener(()=> {
            onUpgrade.Invoke(equip);
        });

        
        if (e.skill != null)
        {
            skillText.text = e.skill.valueTips;
        }
        else
        {
            skillText.text = "";
        }


       


        // parts selects the stat appended to the label: 1 adds attack, 2 adds maxHP, 3 adds maxMP,
        // and any other value adds nothing. The dictionary lookup throws if the key is absent.
        if (equip.parts == 1)
        {
            text.text += "攻击力：" + equip.propertyDictionary["attack"];
        }
        if (equip.parts == 2)
        {
            text.text += "生命值：" + equip.propertyDictionary["maxHP"];
        }
        if (equip.parts == 3)
        {
            text.text += "魔法值：" + equip.propertyDictionary["maxMP"];
        }

    }

    public class EquipPlaneDataEvent : UnityEngine.Events.UnityEvent<Equip>
    {
        public EquipPlaneDataEvent()
        {

        }
    }
}
