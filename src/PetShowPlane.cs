/*
 * A showcase panel that first syncs its list box with the player's pets. It then adds one tile per
 * id in PetManager.petIdList, each a new RoleFactory pet with its level set to 300 and its lock
 * overlay cleared. Clicking one of these tiles shows the pet in petPropertyBox with the level-up,
 * lock and unlock buttons hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 卡牌展示界面
/// </summary>
public class PetShowPlane : MonoBehaviour
{
    public PetPropertyBox petPropertyBox;    //卡牌属性框
    public PetListBox     petListBox;        //卡牌列表框

    private void Start()
    {
        petListBox.SynchroPlayer();
        foreach (string id in PetManager.petIdList)
        {
            Pet pet = RoleFactory.GetPet(id, 1);
            pet.level = 300;
            PetShowImage petShowImage = petListBox.AddPet(pet);
            // Overrides the lock state that UpdateShow set from account unlocks while the tile was
            // being added.
            petShowImage.isLock = false ; 
            // This listener is added alongside the one from PetListBox, so the list box's
            // selection handling still runs.
            petShowImage.onMouseClick.AddListener(delegate (GameImage value)
            {
                PetShowImage p = value as PetShowImage;
                petPropertyBox.SetPet(p.pet);
                petPropertyBox.upLevelBtn.gameObject.SetActive(false);
                petPropertyBox.lockBtn.gameObject.SetActive(false);
                petPropertyBox.unlockBtn.gameObject.SetActive(false);
            });
        }
    }
}
