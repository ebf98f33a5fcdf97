/*
 * Hosts three switchable sub-panels (handbook, store and synthesis) whose title text follows the
 * chosen one. Synthesis is the view shown whenever the altar is enabled. Synthesis requests and
 * handbook clicks are forwarded as events for a mediator to handle. The handbook is filled once in
 * Start, with a sample creature for each id in PetManager.petIdList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class AltarPlane : MonoBehaviour
{
    public class AltarPlaneEvent : UnityEvent<Pet> { }
    public AltarPlaneEvent onClickHandBookPet { get; set; } = new AltarPlaneEvent();
    public class AltarPlaneComposeEvent : UnityEvent<Pet[]> { }
    public AltarPlaneComposeEvent onSynthesisPet { get; set; } = new AltarPlaneComposeEvent();

    public Button decomposeBtn1;//一鍵分解按鈕
    public Button decomposeBtn2;//一鍵分解按鈕
    public Button decomposeBtn3;//一鍵分解按鈕
    public Button decomposeBtn4;//一鍵分解按鈕
    public Button storeBtn;//商店按鈕
    public Button synthesisBtn;//合成按钮
    public Button handboolBtn;//图鉴按鈕

    public PetStorePlane storeBox;//商店界面
    public Text titleText;//标题

    public PetPropertyPlane petPropertyPlane;//神獸界面
    public SynthesisPetPlane synthesisPetPlane;//合成界面

    public List<PetShowImage> petList = new List<PetShowImage>();
    public List<PetShowImage> synthesisPetList = new List<PetShowImage>();

    private void Start()
    {
        //初始化界面並賦予界面事件
        handboolBtn.onClick.AddListener(()=> {
            petPropertyPlane.gameObject.SetActive(true);
            storeBox.gameObject.SetActive(false);
            synthesisPetPlane.gameObject.SetActive(false);

            //当切换到点击界面时进行切换操作
            titleText.text = "图鉴";
        });

        storeBtn.onClick.AddListener(()=> {
            storeBox.gameObject.SetActive(true);
            petPropertyPlane.gameObject.SetActive(false);
            synthesisPetPlane.gameObject.SetActive(false);

            //当切换到点击界面时进行切换操作
            titleText.text = "商店";
        });

        synthesisBtn.onClick.AddListener(()=> {
            storeBox.gameObject.SetActive(false);
            petPropertyPlane.gameObject.SetActive(false);
            synthesisPetPlane.gameObject.SetActive(true);

            //当切换到点击界面时进行切换操作
            titleText.text = "合成";
        });

        //初始化界面随从与随从界面交互并绑定合成事件
        synthesisPetPlane.onSynthesis.AddListener((value)=> {
            onSynthesisPet.Invoke(value);
        });


        //一鍵分解按鈕已移動到HeroMediator完成

        //初始化界面图鉴界面
        foreach (var petid in PetManager.petIdList)
        {
            // Each handbook entry is a new creature built at level 1 and then raised to level 300
            // for display.
            var petTemp = RoleFactory.GetPet(petid,1);
            petTemp.level = 300;
            petPropertyPlane.petListBox.AddPet(petTemp).onMouseClick.AddListener((value)=> {
                var pet = value as PetShowImage;
                onClickHandBookPet.Invoke(pet.pet);
                petPropertyPlane.petPropertyBox.SetPet(pet.pet);
                // The upgrade button is hidden for handbook entries, since they are display
                // samples and not the player's creatures.
                petPropertyPlane.petPropertyBox.upLevelBtn.gameObject.SetActive(false);
            });
        }
    }

    /// <summary>
    /// OnEnable runs every time the altar is shown, so reopening always returns to the synthesis
    /// view, whichever tab was last used.
    /// </summary>
    private void OnEnable()
    {
        storeBox.gameObject.SetActive(false);
        petPropertyPlane.gameObject.SetActive(false);
        synthesisPetPlane.gameObject.SetActive(true);

        //当切换到点击界面时进行切换操作
        titleText.text = "合成";
    }

    /// <summary>
    /// Replaces both lists with new empty ones and empties the synthesis panel and the handbook
    /// content. The handbook entries built in Start are not rebuilt afterwards, because Start runs
    /// only once.
    /// </summary>
    public void Clear() {
        petList = new List<PetShowImage>();
        synthesisPetList = new List<PetShowImage>();
        synthesisPetPlane.Clear();
        petPropertyPlane.petListBox.content.RemoveAll();
    }
}
