/*
 * Shows the confirmation view for one shop entry and raises onBuy when the player confirms.
 * SetData must run before enterBtn is pressed, because the enter handler sends whichever ShopVO
 * was stored last. SetData decodes the entry's JSON code as a pet, skill or equip to fill the
 * matching view, and shows the confirm button only when PlayerManager's gold covers the price.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class ShopPlane : MonoBehaviour
{
    public Button enterBtn;
    public Button exitBtn;
    public Text goldText;

    public PetPropertyBox propertyBox;
    public SkillCard skillCard;
    public EquipImage equipImage;

    public ShopVO shopVO;

    public class ShopPlaneEvent : UnityEvent<ShopVO>
    {

    }

    public ShopPlaneEvent onBuy { get; set; } = new ShopPlaneEvent();

    public void SetData(ShopVO data)
    {
        shopVO = data;

        // Every view is hidden first so that, after a later call, only the view matching the new
        // data.type stays visible.
        propertyBox.gameObject.SetActive(false);
        skillCard.gameObject.SetActive(false);
        equipImage.gameObject.SetActive(false);

        if ("pet".Equals(data.type))
        {
            var petVO = JsonUtility.FromJson<PetVO>(data.code);
            var pm = PetManager.CreatePetModel(petVO.id);
            pm.level = petVO.level;
            propertyBox.gameObject.SetActive(true);
            propertyBox.SetPetModel(pm);
        }

        if ("skill".Equals(data.type))
        {
            var skillVO = JsonUtility.FromJson<SkillVO>(data.code);
            var skill = SkillManager.GetSkill(skillVO);
            skillCard.gameObject.SetActive(true);
            skillCard.SetSkill(skill, false);
            skillCard.cardNameText.text = string.Format("{0} Lv.{1}", skill.name, skill.level);
        }

        if ("equip".Equals(data.type))
        {
            var equipVO = JsonUtility.FromJson<EquipVO>(data.code);
            var eq = EquipUtils.MakeEquip(equipVO);
            equipImage.gameObject.SetActive(true);
            equipImage.equip = eq;
        }
        goldText.text = "花费" + data.gold.ToString() + "金币购买";
        // For example, with 50 gold and a price of 80 the price text turns red and enterBtn is
        // hidden; with exactly 80 gold it is green and the button is shown.
        if (Singleton<PlayerManager>.Instance.gold < data.gold)
        {
            goldText.color = Color.red;
            enterBtn.gameObject.SetActive(false);
        }
        else
        {
            goldText.color = Color.green;
            enterBtn.gameObject.SetActive(true);
        }
    }

    private void Start()
    {
        enterBtn.onClick.AddListener(()=> {
            onBuy.Invoke(shopVO);
        });
        exitBtn.onClick.AddListener(() => {
            gameObject.SetActive(false);
        });

        // Clicking the equip picture opens the equip tips for the equip that SetData stored.
        equipImage.onMouseClick.AddListener((GameImage equip) => {

            MonoSingleton<UIManager>.Instance.equipTipsPanel.SetEquipTips(equipImage.equip, false);
        });
    }
}
