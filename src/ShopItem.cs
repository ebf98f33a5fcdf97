/*
 * Holds the view parts of one shop entry; setting sell shows or hides its sale image.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    public EquipImage equipImage;
    public PetShowImage petImage;
    public SkillImage skillImage;
    public Text itemName;
    public Text itemGold;
    public Button buyBtn;
    public Image saleImage;
    public bool sell { set { saleImage.gameObject.SetActive(value); } }
    /// <summary>
    /// Entry data whose sell flag ShopMediator copies to sell after a purchase.
    /// </summary>
    public ShopVO vo;
}
