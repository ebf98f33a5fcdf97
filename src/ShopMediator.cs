/*
 * Opens the shop and hero panels on the skill shop phase and fills the shop from ShopManager. A
 * purchase goes through only if gold covers the price; it then charges gold, records the sale, and
 * decodes data.code as JSON into a pet, skill or equipment according to data.type. Afterwards the
 * shop plane is hidden and every entry's sale image is resynced. Exiting closes the shop and moves
 * to MissionComplete.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopMediator : Mediator
{
    // Start is called before the first frame update
    void Start()
    {
        InitPanelEvent();
        onInitComplete.Invoke(this);
    }

    void InitPanelEvent()
    {
        mm.onPhaseSkillShop.AddListener((string v) =>
        {
            um.OpenPanel(um.shopPanel);
            um.OpenPanel(um.heroPanel);

            um.shopPanel.AddItems(Singleton<ShopManager>.Instance.currentShopItem);
        });

        um.shopPanel.onBuyItem.AddListener((ShopVO data) =>
        {
            // Price equal to gold is allowed: 50 gold buys a 50-gold item.
            if (data.gold <= Singleton<PlayerManager>.Instance.gold)
            {
                Singleton<PlayerManager>.Instance.SubGold(data.gold);
                Singleton<ShopManager>.Instance.SellShopItem(data);

                if ("pet".Equals(data.type))
                {
                    // The pet is created from the id in the pet JSON and added at the level stored there.
                    var petVO = JsonUtility.FromJson<PetVO>(data.code);
                    var petModel = PetManager.CreatePetModel(petVO.id);
                    Singleton<PlayerManager>.Instance.AddPet(petModel.id, petVO.level);
                }

                if ("skill".Equals(data.type))
                {
                    var skill = SkillManager.GetSkill(JsonUtility.FromJson<SkillVO>(data.code));
                    Singleton<PlayerManager>.Instance.AddTodoSkill(new List<Skill>() { skill });
                }

                if ("equip".Equals(data.type))
                {
                    var equip = EquipUtils.MakeEquip(JsonUtility.FromJson<EquipVO>(data.code));
                    Singleton<PlayerManager>.Instance.AddEquip(equip, true);
                }
                um.shopPanel.shopPlane.gameObject.SetActive(false);
                data.sell = true;
                // Each entry's sale image is reset from its own vo.sell, not only the bought one.
                foreach (var item in um.shopPanel.shopItemList)
                {
                    item.sell = item.vo.sell;
                }
            }

        });

        um.shopPanel.exitBtn.onClick.AddListener(() =>
        {
            um.ClosePanel(um.shopPanel);
            mm.Phase_MissionComplete();
        });
    }
}
