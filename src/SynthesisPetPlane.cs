/*
 * A pet synthesis selection area. The pet list allows up to Constant.synthesisPetCount picks, and
 * the counter text and enter button follow the count. The button enables only when the full count
 * is selected. Selecting the first pet filters the list to that pet's grade through showStar, and
 * an empty selection resets the filter to 0. Enter raises onSynthesis with the selected pets. When
 * PlayerManager reports synthesized pets, the first is shown and the selection is cleared.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 宠物合成
/// </summary>
public class SynthesisPetPlane : MonoBehaviour
{
    public ComposePetPlaneEvent onSynthesis { get; set; } = new ComposePetPlaneEvent();
    
    public class ComposePetPlaneEvent : UnityEngine.Events.UnityEvent<Pet[]> { }
    
    /// <summary>
    /// 宠物列表
    /// </summary>
    public PetListBox petListBox;
    
    /// <summary>
    /// 宠物属性
    /// </summary>
    public PetPropertyBox propertyBox;
    
    /// <summary>
    /// 进入祭坛
    /// </summary>
    public Button synthesisEnterBtn;

    public Text synthesisText;

    public PetShowImage synthesisImage;

    public Button selectBtn;
    
    private void Start()
    {
        petListBox.SynchroPlayer();
        Singleton<PlayerManager>.Instance.onSynthesisPet.AddListener((Pet[] pets) =>
        {
            AddSynthesisPet(pets[0]);
            CancelSelect();
            // Updated after clearing, so the counter and enter button reflect the emptied
            // selection.
            UpdateSelect();
        });
        synthesisEnterBtn.onClick.AddListener((() =>
        {
            onSynthesis.Invoke(GetSelectPet());
            // The property view is cleared after listeners have taken the selected pets.
            propertyBox.SetPet(null);
        }));
        
        selectBtn.onClick.AddListener(() =>
        {
            // Only the first selectMax entries are considered, and each is marked only while
            // selectCount is below selectMax and it is not already selected.
            for (int i = 0; i < selectMax && i < petListBox.petShowList.Count; i++)
            {
                if (petListBox.selectCount < selectMax && !petListBox.petShowList[i].select)
                {
                    petListBox.petShowList[i].select = true;
                }
            }
            UpdateSelect();
        });
        
        
        petListBox.onClick.AddListener((PetShowImage value) =>
        {
            synthesisImage.pet =  null;
            var petImage = value;
            // Grade filter: exactly one selected pet sets showStar to its grade, and none resets
            // it to 0. Other counts leave the filter as it was.
            if (petListBox.selectCount == 1)
            {
                Retrieval((petImage.pet.grade));
            }
            if (petListBox.selectCount == 0)
            {
                Retrieval(0);
            }
            propertyBox.SetPet(value.pet);
            UpdateSelect();
        });
        petListBox.canSelectCount = Constant.synthesisPetCount;
        petListBox.showFight = true;
        petListBox.showStar = 0;
    }

    /// <summary>
    /// The same value is given to petListBox.canSelectCount in Start.
    /// </summary>
    private int selectMax
    {
        get { return Constant.synthesisPetCount; }
    }

    private void Retrieval(int value)
    {
        petListBox.showStar = value;
    }

    public void AddSynthesisPet(Pet pet)
    {
        synthesisImage.pet = pet;
        CancelSelect();
    }

    private Pet[] GetSelectPet()
    {
        var list = new List<Pet>();
        // Walks petSelectList but keeps only the entries still flagged as selected.
        foreach (var petShow in petListBox.petSelectList)
        {
            if (petShow.select)
            {
                list.Add(petShow.pet);
            }
        }
        return list.ToArray();
    }

    private void UpdateSelect()
    {
        synthesisText.text = petListBox.selectCount + " / " + selectMax;
        // For example, with 2 of 3 picked the text reads "2 / 3" and enter stays disabled.
        synthesisEnterBtn.interactable = petListBox.selectCount >= selectMax;
    }

    public void CancelSelect()
    {
        petListBox.ClearSelect();
        Retrieval(0);
    }

    private void OnEnable()
    {
        // Each enable starts with no selection and no grade filter.
        CancelSelect();
    }

    public void Clear()
    {
        petListBox.content.RemoveAll();
    }
}
