/*
 * Builds the shop's item list and passes purchases on. AddItems rebuilds box from an array of
 * ShopVO, and AddItem makes one ShopItem per entry, decodes the entry's JSON code as a pet, skill
 * or equip, and shows the matching image. Clicking the buy button of an unsold item opens
 * shopPlane with that entry. The purchase itself arrives later through shopPlane.onBuy, which
 * Start forwards to onBuyItem for outside listeners.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ShopPanel : BasePanel
{
    public Transform box;
    /// <summary>
    /// 退出按钮
    /// </summary>
    public Button exitBtn;

    public ShopPlane shopPlane;


    public class ShopBuyEvent : UnityEvent<ShopVO>
    {

    }

    public ShopBuyEvent onBuyItem { get; set; } = new ShopBuyEvent();

    public Object shopItemObject;

    public List<ShopItem> shopItemList = new List<ShopItem>();

    public void AddItems(ShopVO[] list)
    {
        box.RemoveAll();
        // A fresh list is made so shopItemList holds only the entries added by this call.
        shopItemList = new List<ShopItem>();
        foreach (var v in list)
        {
            AddItem(v);
        }
    }

    void AddItem(ShopVO data)
    {
        // shopItemObject must be a GameObject prefab with a ShopItem component; otherwise obj or
        // si is null and the lines below throw.
        var obj = Instantiate(shopItemObject, Vector3.zero, Quaternion.identity, box) as GameObject;
        var si = obj.GetComponent<ShopItem>();
        si.sell = data.sell;
        shopItemList.Add(si);
        si.vo = data;
        // All three images are hidden first so only the one matching data.type is shown; an
        // unknown type leaves every image hidden and itemName unchanged.
        si.equipImage.gameObject.SetActive(false);
        si.petImage.gameObject.SetActive(false);
        si.skillImage.gameObject.SetActive(false);

        if ("pet".Equals(data.type))
        {
            var petVO = JsonUtility.FromJson<PetVO>(data.code);
            var pm = PetManager.CreatePetModel(petVO.id);
            pm.level = petVO.level;
            si.petImage.petModel = pm;
            si.itemName.text = pm.name;
            si.petImage.gameObject.SetActive(true);
        }

        if ("skill".Equals(data.type))
        {
            var skillVO = JsonUtility.FromJson<SkillVO>(data.code);
            var skill = SkillManager.GetSkill(skillVO);
            si.skillImage.SetSkill(skill);
            si.itemName.text = skill.name;

            si.skillImage.gameObject.SetActive(true);
        }

        if ("equip".Equals(data.type))
        {
            var equipVO = JsonUtility.FromJson<EquipVO>(data.code);
            var eq = EquipUtils.MakeEquip(equipVO);
            si.equipImage.equip = eq;
            si.itemName.text = eq.name;
            si.equipImage.gameObject.SetActive(true);
        }

        si.transform.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        si.itemGold.text = data.gold.ToString();
        si.buyBtn.onClick.AddListener(() =>
        {
            // Items whose sell flag is set ignore the click; otherwise shopPlane shows the entry
            // and checks whether it can be afforded.
            if (!data.sell)
            {
                shopPlane.gameObject.SetActive(true);
                shopPlane.SetData(data);
            }
        });
    }

    public void RemoveAllItem()
    {
        foreach (Transform t in box)
        {
            Destroy(t.gameObject);
        }
    }

    void BuyClickHandle(ShopVO data)
    {
        onBuyItem.Invoke(data);
    }


    private void Start()
    {
        shopPlane.onBuy.AddListener((ShopVO v) => {
            onBuyItem.Invoke(v);
        });
    }

    private void Update()
    {

    }
}
