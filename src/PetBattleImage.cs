/*
 * Draws one battle slot. SetPet stores the pet and shows its head sprite, or hides the image when
 * the pet is null. isOpen shows the text only while the slot is closed, and in both states the pet
 * image stays visible exactly when a pet is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetBattleImage : GameImage
{
    public Image petImage;
    public Text text;

    public Pet pet;
    bool m_IsOpen;
    public void SetPet(Pet value)
    {
        pet = value;
        if (pet == null)
        {
            petImage.gameObject.SetActive(false);
            return;
        }
        petImage.sprite = PetManager.GetPetHead(pet.modelId);
        petImage.gameObject.SetActive(true);

    }

    public bool isOpen
    {
        get
        {
            return m_IsOpen;
        }
        set
        {
            m_IsOpen = value;
            if (value)
            {
                petImage.gameObject.SetActive(pet != null);
                text.gameObject.SetActive(false);
            }
            else
            {
                petImage.gameObject.SetActive(pet != null);
                text.gameObject.SetActive(true);
            }
        }
    }
}
