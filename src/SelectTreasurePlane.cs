/*
 * Lets the player choose one treasure from a set of ids. SetId rebuilds one TreasureItem per id
 * and selects the first. Selecting an item shows a fresh pet model in the property box or a
 * level-1 skill in the skill card, marks only that item as selected, and sets an explanation text
 * from the id. The enter button raises onClick with the current item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SelectTreasurePlane : MonoBehaviour
{

    public class SelectTreasurePlaneEvent : UnityEvent<TreasureItem> { }
    public SelectTreasurePlaneEvent onClick { get; set; } = new SelectTreasurePlaneEvent();
    public List<TreasureItem> itemList;
    public TreasureItem currentItem;
    public PetPropertyBox propertyBox;
    public SkillCard skillCard;
    public Text titleText;
    public Object itemObject;
    public GameObject itemBox;
    public Text expText;
    public Button enterBtn;
    private void Start()
    {
        enterBtn.onClick.AddListener(() =>
       {
           onClick.Invoke(currentItem);
       });
    }
    void SelectItem(TreasureItem item)
    {
        // The explanation for pets is fixed, so the id is not read.
        void SetPet(string id)
        {
            expText.text = "解锁宠物，合成将会出现";
        }
       
        if (item.isPet)
        {
            propertyBox.SetPetModel(PetManager.CreatePetModel(item.id));
        }
        else
        {
            skillCard.SetSkill(SkillManager.GetSkill(item.id, 1), true);
        }
        // Only one of the two views is visible, matching the item's kind.
        propertyBox.gameObject.SetActive(item.isPet);
        skillCard.gameObject.SetActive(!item.isPet);
        foreach (var i in itemList)
        {
            i.select = false;
        }
        currentItem = item;
        currentItem.select = true;
        // The explanation text is optional, and selection still works without it.
        if (expText != null)
        {
            if (currentItem.isPet)
            {
                SetPet(currentItem.id);
            }
            else
            {
                SkillExplain(currentItem.id);
            }
        }
    }
    public void SetId(List<string> ids)
    {
        itemBox.RemoveAll();
        itemList = new List<TreasureItem>();
        foreach (string item in ids)
        {

            var go = Instantiate(itemObject, itemBox.transform) as GameObject;
            var part = go.GetComponent<TreasureItem>();
            itemList.Add(part);
            part.SetId(item);
            // Items for empty ids are still created and kept in itemList, just hidden.
            part.gameObject.SetActive(item != "");
            part.selectBtn.onClick.AddListener(() =>
            {
                SelectItem(part);
            });
        }
        // ids must contain at least one entry, or indexing item 0 fails.
        SelectItem(itemList[0]);
    }

    void SkillExplain(string id)
    {
        // The checks run in sequence, so when an id matches several letters the last one wins. For
        // example, an id containing both C and S ends with the S text.
        if (id.Contains("C"))
        {
            expText.text = "解锁技能，战斗结束可以继承";
        }
        if (id.Contains("A"))
        {
            expText.text = "解锁能力，永久提升";
        }
        if (id.Contains("S")) {
                        expText.text = "解锁神器，战斗中将会出现";
        }
    }
}
