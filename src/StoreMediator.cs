/*
 * Handles unlock purchases from the store panel. Start registers the buy handler before invoking
 * onInitComplete, so the handler is in place once initialisation is reported.
 */
using System;

public class StoreMediator : Mediator
{
    void Start()
    {
        InitPanelEvent();
        onInitComplete.Invoke(this);
    }

    void InitPanelEvent()
    {
        um.storePanel.storePlane.onBuy.AddListener((TreasureItem value, string id) => {

            // The price comes from abilityUnlockGold(id). With 30 soul stones and a price of 50,
            // the purchase is ignored and nothing is deducted.
            if (Singleton<AccountManager>.Instance.soulStone < Singleton<AccountManager>.Instance.abilityUnlockGold(id))
            {
                return;
            }

            Singleton<AccountManager>.Instance.soulStone -= Singleton<AccountManager>.Instance.abilityUnlockGold(id);

            if (value.isPet)
            {
                Singleton<AccountManager>.Instance.AddUnlockPet(value.id);
                Alert.Show("解锁了" + PetManager.CreatePetModel(value.id).name, (object v) => { });
            }
            else
            {
                Singleton<AccountManager>.Instance.AddUnlockSkill(value.id, 1);
                Alert.Show("解锁了" + SkillManager.GetSkill(value.id, 1).name, (object v) => { });
                // Skills whose id starts with "A" also get a level through skillAbilityController.
                if(value.id.StartsWith("A")){
                    Singleton<PlayerManager>.Instance.skillAbilityController.AddSkillLevel(value.id, 1, false);
                }
            }

            // After a purchase the selection is cleared, the buy view is hidden and the box is
            // refreshed.
            um.storePanel.storePlane.box1.select = false;
            um.storePanel.storePlane.buyTreasurePlane.gameObject.SetActive(false);
            um.storePanel.storePlane.UpdateBox();
        });


    }

}
