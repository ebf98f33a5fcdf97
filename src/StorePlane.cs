/*
 * A store panel that shows the soul stone count and routes actions from the lucky-draw box. Buying
 * on box1 opens the treasure selection with ids from TreasureManager and tags it with the box id.
 * Picking a treasure there raises onBuy with the item and that tag. Viewing on box1 opens the
 * handbook with the data's lists, but only when data is found.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Random = UnityEngine.Random;


public class StorePlane : BasePanel
{
    public StorePlaneEvent onBuy { get; set; } = new StorePlaneEvent();

    public class StorePlaneEvent : UnityEvent<TreasureItem, string> { }
    
    public TreasurePlane treasurePlane;

    public SelectTreasurePlane buyTreasurePlane;

    public HandbookBox handbookBox;
    public GameObject handbookPlane;
    public Button handbookExitBtn;
  
    public LuckDrawBox box1;
    public Text soulText;

    /// <summary>
    /// Kept in a field so OnDestroy can remove this exact delegate from AccountManager's event.
    /// </summary>
    private UnityAction<string> soulStoneListener;

    private void OnDestroy()
    {
        if (soulStoneListener != null)
        {
            Singleton<AccountManager>.Instance.onSoulStoneChange.RemoveListener(soulStoneListener);
        }
    }

    private void Start()
    {
        handbookExitBtn.onClick.AddListener((() =>
        {
            handbookPlane.gameObject.SetActive(false);
        }));
        soulStoneListener = (string v) =>
        {
            // Ignores the argument and rereads the count from AccountManager.
            soulText.text = Singleton<AccountManager>.Instance.soulStone.ToString();
        };
        Singleton<AccountManager>.Instance.onSoulStoneChange.AddListener(soulStoneListener);
        soulText.text = Singleton<AccountManager>.Instance.soulStone.ToString();
        buyTreasurePlane.onClick.AddListener((TreasureItem value) =>
        {
            onBuy.Invoke(value,buyTreasurePlane.name);
        });
        box1.onBuy.AddListener((string value) =>
        {
            buyTreasurePlane.gameObject.SetActive(true);
            // The selection plane's name carries the box id, which later becomes the second
            // argument of onBuy.
            buyTreasurePlane.name = box1.id;
            List<string> list = Singleton<TreasureManager>.Instance.GetBuyData(value);
            // An empty list leaves the opened plane showing its previous ids.
            if (list.Count > 0)
            {
                buyTreasurePlane.SetId(list);
            }
        });
        box1.onSee.AddListener((string value) =>
        {
            TreasureManager.TreasureData data = Singleton<TreasureManager>.Instance.GetData(value);
            if (data !=null)
            {
                handbookPlane.gameObject.SetActive(true);
                handbookBox.SetList(data.ability , data.artifact , data.eyes , data.card,data.pet);
            }
        });
    }

    public void UpdateBox()
    {
        box1.UpdateGoldText();
    }
}
