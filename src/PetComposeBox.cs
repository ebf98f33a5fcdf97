/*
 * Pairs two pets for composing. Clicking a list pet fills slot 1, then slot 2. Clicking a filled
 * slot empties it. The compose button raises onCompose only when both slots hold a pet. After each
 * change, UpdateShowPet filters the list to the grade of the single chosen pet, or shows every pet
 * when both slots are empty. It also marks the list entries that sit in either slot as selected.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PetComposeBox : BasePetBox
{
    public class PetPlaneEvent : UnityEvent<Pet, Pet> { }
    public PetPlaneEvent onCompose { get; set; } = new PetPlaneEvent();
    public Button composeBtn;

    public PetImage petImage1;
    public PetImage petImage2;

    public PetImage petImageCompose;

    void Start()
    {
        composeBtn.onClick.AddListener(() =>
        {
            if (petImage1.pet && petImage2.pet)
            {
                onCompose.Invoke(petImage1.pet, petImage2.pet);
            }
            UpdateShowPet();
        });
        petImage1.onMouseUp.AddListener((GameImage value) =>
        {
            petImage1.pet = null;
            UpdateShowPet();
        });
        petImage2.onMouseUp.AddListener((GameImage value) =>
        {
            petImage2.pet = null;
            UpdateShowPet();
        });
    }
    private void OnEnable()
    {
        ShowPetByLevel(0);
    }
    public void ClickPetImage(PetShowImage p)
    {
        if (petImage1.pet == null)
        {
            // Slot 1 takes the pet unless slot 2 already holds it, so the same pet cannot fill
            // both slots.
            if (petImage2 != null && petImage2.pet != p.pet || petImage2 == null)
            {
                petImage1.pet = p.pet;
            }
            petImageCompose.pet = null;
        }
        else if (petImage1.pet)
        {
            // When slot 1 is filled, a different pet replaces whatever slot 2 holds, and clicking
            // the pet already in slot 1 changes nothing. Either way, the shown compose result is
            // cleared.
            if (petImage1.pet != p.pet)
            {
                petImage2.pet = p.pet;
            }

            petImageCompose.pet = null;
        }
        UpdateShowPet();
    }


    void UpdateShowPet()
    {
        // With both slots filled, none of these branches runs, so the list keeps the grade filter
        // set by the first choice.
        if (petImage1.pet == null && petImage2.pet != null)
        {
            ShowPetByLevel(petImage2.pet.grade);
        }
        if (petImage1.pet != null && petImage2.pet == null)
        {
            ShowPetByLevel(petImage1.pet.grade);
        }
        if (petImage1.pet == null && petImage2.pet == null)
        {
            ShowPetByLevel(0);
        }
        foreach (var item in petList)
        {
            if (petImage1 != null && item.pet == petImage1.pet || petImage2 != null && item.pet == petImage2.pet)
            {
                item.select = true;
            }
            else
            {
                item.select = false;
            }
        }
    }

    public void ShowPetByLevel(int g)
    {
        if (g == 0)
        {
            foreach (var item in petList)
            {
                item.gameObject.SetActive(true);
            }
            return;
        }

        // This branch only hides pets of other grades and never re-shows any. A filter for a new
        // grade therefore relies on the earlier state, which the grade-0 path resets by showing
        // every entry.
        foreach (PetImage item in petList)
        {
            if (g != item.pet.grade)
            {
                item.gameObject.SetActive(false);
            }
        }
    }
}
