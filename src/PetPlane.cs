/*
 * Hosts the hero panel's pet section. On Start it syncs the pet list with the player, sends list
 * clicks to the property box through SetPet, and shows the property box. Switching the pet button
 * group clears the selection mark on every list entry. UpdatePetShowImageLevel refreshes the level
 * display on each entry.
 */
using UnityEngine;
using UnityEngine.UI;
using BigInteger = System.Numerics.BigInteger;

using UnityEngine.Events;

public class PetPlane : MonoBehaviour
{
    public class PetPlaneEvent : UnityEvent<PetShowImage> { }
    public PetPlaneEvent onClickPet { get; set; } = new PetPlaneEvent();
    public PetListBox petListBox;
    public Text petStuffText;
    public PetPropertyBox propertyBox;
    public PetComposeBox composeBox;
    public PetBattleBox battleBox;

    public ButtonGroup petGroup;

    public Toggle propertyToggleBtn;
    public Toggle composeToggleBtn;
    public Toggle battleToggleBtn;

    public Button starBtn2;
    public Button starBtn3;
    public Button starBtn4;
    public Button starBtn5;
    /// <summary>
    /// Every entry is deselected, whichever toggle fired.
    /// </summary>
    void GroupClickHandle(Toggle toggle)
    {
        foreach (var item in petListBox.petList)
        {
            item.select = false;
        }
    }
    public void Sort()
    {
    }

    public void UpdatePetShowImageLevel()
    {
        foreach (var item in petListBox.petList)
        {
            item.UpdateLevel();
        }
    }

    void Start()
    {
        petListBox.SynchroPlayer();
        // Each list click replaces the pet shown in the property box.
        petListBox.onClick.AddListener((value) =>
        {
            propertyBox.SetPet(value.pet);
        });
        petGroup.onClick.AddListener(GroupClickHandle);
        propertyBox.gameObject.SetActive(true);
    }

    void Update()
    {

    }
}
