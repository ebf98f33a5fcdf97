/*
 * Fills battle slots with pets. SetCount binds the child PetBattleImage slots once and opens the
 * first count of them. ClickPetImage puts a listed pet into the first open, empty slot, and
 * clicking a filled slot raises onRetreat and empties it. After each change, UpdatePetBox hides
 * list entries whose pet has isFight set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PetBattleBox : BasePetBox
{
    public class PetBattleBoxEvent : UnityEvent<Pet> { }
    public PetBattleBoxEvent onRetreat { get; set; } = new PetBattleBoxEvent();

    public Transform petBox;


    public List<PetBattleImage> list = new List<PetBattleImage>();
    void Awake()
    {

    }
    private void OnEnable()
    {
        UpdatePetBox();
    }

    void ClickHandle(PetBattleImage image)
    {
        if (image.pet == null)
        {
            return;
        }
        // Listeners get the pet before the slot is cleared, and UpdatePetBox runs after the slot
        // is cleared.
        onRetreat.Invoke(image.pet);
        image.SetPet(null);
        UpdatePetBox();
    }

    public void ClickPetImage(PetShowImage p)
    {
        for (int i = 0; i < list.Count; i++)
        {
            var img = list[i];
            if (img.isOpen && img.pet == null)
            {
                img.SetPet(p.pet);
                UpdatePetBox();
                break;
            }
        }
    }

    void UpdatePetBox()
    {
        foreach (var item in petList)
        {
            item.gameObject.SetActive(!item.pet.isFight);
        }
    }

    public void SetCount(int count)
    {
        // Slots are bound only on the first call, so later calls do not add the click listener
        // again.
        if (list.Count == 0)
        {
            foreach (Transform item in petBox)
            {
                var img = item.GetComponent<PetBattleImage>();
                img.onMouseClick.AddListener((GameImage value) =>
                {
                    ClickHandle(img);
                });
                list.Add(img);
            }
        }
        // Slot i is open when i < count. For example, count 3 opens slots 0 to 2 and closes slots
        // 3 to 8.
        for (int i = 0; i < 9; i++)
        {
            list[i].isOpen = i< count;
        }
    }
}
