/*
 * Lets the player choose pets to carry over, capped by the player's petInheritCount. On enable the
 * cap goes to the list box and the texts refresh. Clicking a pet updates the selected/cap count
 * and shows that pet in the property box. The exit button closes the panel and invokes onExit with
 * the pets in petListBox.petSelectList, in that list's order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class InheritPetPanel : BasePanel
{
    public PetListBox petListBox;
    public PetPropertyBox petPropertyBox;

    public InheritSkillPanelEvent onExit { get; set; } =  new InheritSkillPanelEvent();
    public class InheritSkillPanelEvent : UnityEvent<System.Collections.Generic.List<Pet>> { }

    public Button exitBtn;
    public Text selectText;
    public Text expText;

    private void Start()
    {
        petListBox.SynchroPlayer();

        petListBox.onClick.AddListener(delegate (PetShowImage psi)
            {
                UpdateSelect();
                petPropertyBox.SetPet(psi.pet);
            }
        );

        exitBtn.onClick.AddListener(delegate ()
            {
                ClosePanel();
                System.Collections.Generic.List<Pet> list = new System.Collections.Generic.List<Pet>();
                foreach (PetShowImage item in petListBox.petSelectList)
                {
                    list.Add(item.pet);
                }
                onExit.Invoke(list);
            }
        );
    }

    private void OnEnable()
    {
        // If the value has a fraction, the int cast truncates it for the cap, while both texts
        // print the value itself.
        petListBox.canSelectCount = (int)Singleton<PlayerManager>.Instance.player.property.petInheritCount.value;
        expText.text = string.Format("你可以保留{0}个已解锁的宠物", Singleton<PlayerManager>.Instance.player.property.petInheritCount.value);
        UpdateSelect();
    }

    private void UpdateSelect()
    {
        selectText.text = string.Format("{0} / {1}", petListBox.selectCount, Singleton<PlayerManager>.Instance.player.property.petInheritCount.value);
    }
}
