/*
 * Wires the hero panel and its sub-panels to the player manager pm: buttons and panel events call
 * pm operations, and pm change events push results back into the panels. Start runs InitPanelEvent
 * before invoking onInitComplete, so every binding is in place before listeners learn that init is
 * complete. Opening the hero panel refreshes properties, equipment, runes, creature stock and
 * talents from pm. Bulk actions such as one-click decompose, sell and creature merging filter pm's
 * lists by grade, skipping equipped, locked or fighting items before handing them to pm.
 */
using BigInteger = System.Numerics.BigInteger;
using System.Collections.Generic;
using UnityEngine;
using System;

public class HeroMediator : Mediator
{
    void Start()
    {
        //界面初始化调用
        InitPanelEvent();
        onInitComplete.Invoke(this);

    }
    //重写初始化面板里的button监听。
    void InitPanelEvent()
    {
        //添加英雄界面打开事件
       um.heroPanel.onOpen.AddListener(() =>
        {
           RefreshPlayerProperty();
           UpdateEquipPlane();
           UpdateRunePlane();
           UpdatePetBattlePlane();
           UpdatePetStuffHandle();
           UpdateTalent();
        });
        //卡片界面初始化
        UpdateCardPlane();
        #region 装备事件处理
        //切换饰品事件处理
        um.heroPanel.equipPlane.onPartsClickEvent.AddListener(value => {
            // All three boxes are hidden first so that at most one stays visible; a value outside
            // 1 to 3 leaves all of them hidden.
            um.heroPanel.equipPlane.box1.gameObject.SetActive(false);
            um.heroPanel.equipPlane.box2.gameObject.SetActive(false);
            um.heroPanel.equipPlane.box3.gameObject.SetActive(false);
            switch (value) {
                case 1:
                    um.heroPanel.equipPlane.box1.gameObject.SetActive(true);
                    break;
                case 2:
                    um.heroPanel.equipPlane.box2.gameObject.SetActive(true);
                    break;
                case 3:
                    um.heroPanel.equipPlane.box3.gameObject.SetActive(true);
                    break;
            }
        });
        //点击装备信息面板事件处理
        um.heroPanel.equipPlane.clickEquipEvent.AddListener(equip => {
            // Items clicked in the list open the tips with !isEquip, so an unequipped item passes
            // true; slot clicks pass false instead.
            um.equipTipsPanel.SetEquipTips(equip, !equip.isEquip);
        });
        //点击装备插槽事件处理
        um.heroPanel.equipPlane.parts1Data.onMouseClick.AddListener(EquipChangeClickHandle);
        um.heroPanel.equipPlane.parts2Data.onMouseClick.AddListener(EquipChangeClickHandle);
        um.heroPanel.equipPlane.parts3Data.onMouseClick.AddListener(EquipChangeClickHandle);
        //出售装备队列处理事件
        um.heroPanel.equipPlane.onSell.AddListener(equip => {
            // Selling one item goes through the same DecomposeEquip call as the bulk decompose
            // actions.
            pm.DecomposeEquip(new Equip[] { equip });
        });
        //装备升级事件处理
        um.heroPanel.equipPlane.onUpgrade.AddListener(equip => {
            pm.UpgradeEquip(equip);
        });
        //一键出售按钮事件处理
        um.heroPanel.equipPlane.sellBtn1.onClick.AddListener(() => {
            // Grades 1 to 3 are sold at once; grade 4 asks for confirmation first (see
            // SellClickHandle).
            SellClickHandle(1);
        });
        um.heroPanel.equipPlane.sellBtn2.onClick.AddListener(() => {
            SellClickHandle(2);
        });
        um.heroPanel.equipPlane.sellBtn3.onClick.AddListener(() => {
            SellClickHandle(3);
        });
        um.heroPanel.equipPlane.sellBtn4.onClick.AddListener(() => {
            SellClickHandle(4);
        });

        #endregion

        //升级天赋按钮事件处理
        um.heroPanel.talentPlane.onUpgrade.AddListener(OnUpdateTalentHandle);
        //重置天赋按钮事件处理
        um.heroPanel.talentPlane.onReset.AddListener(OnResetTalentHandle);
        //绑定铁匠铺界面事件处理
        um.heroPanel.forgePlane.decompose1Btn.onClick.AddListener(() => {
            DecomposeClickHandle(1);
        });
        um.heroPanel.forgePlane.decompose2Btn.onClick.AddListener(() => {
            DecomposeClickHandle(2);
        });
        um.heroPanel.forgePlane.decompose3Btn.onClick.AddListener(() => {
            DecomposeClickHandle(3);
        });
        um.heroPanel.forgePlane.decompose4Btn.onClick.AddListener(() => {
            DecomposeClickHandle(4);
        });
        // Grades 4 and 5 go through a confirmation prompt before decomposing; grades 1 to 3 do
        // not.
        um.heroPanel.forgePlane.decompose5Btn.onClick.AddListener(() => {
            DecomposeClickHandle(5);
        });
        //打造按钮事件
        um.heroPanel.forgePlane.onForge.AddListener(ForgeEquipHandle);

        //秘境界面绑定
        um.heroPanel.adventurePlane.onAdventureClick.AddListener(value => {
            CreateSecretMission(value);
        });

        //装備提示面板界面处理
        um.equipTipsPanel.onDecompose.AddListener(OnDecomposeEquip);
        um.equipTipsPanel.onDressEquip.AddListener(OnDressEquipHandle);
        //角色升级按钮事件处理
        um.heroPanel.propertyPlane.upgradeBtn.onClick.AddListener(()=> {
            pm.PlayerUpgrade();
        });
        //绑定升级所需经验
        um.heroPanel.propertyPlane.needGoldText.text = pm.player.needExp.Counting();
        um.heroPanel.propertyPlane.UpdateGold();
        // UpdateGold runs once now so the text is correct before the first onGoldChange arrives.
        pm.onGoldChange.AddListener(um.heroPanel.propertyPlane.UpdateGold);
        //角色转生按钮事件处理
        um.heroPanel.propertyPlane.promotionBtn.onClick.AddListener(()=> {
            // The gemstone amount comes from BigIntegerUtils.Exponential on the player level with
            // Constant.playerBaseExp and Constant.playerGrowthExp; this handler itself does not
            // change the level.
            Singleton<PlayerManager>.Instance.AddGemstone(BigIntegerUtils.Exponential(pm.player.level, Constant.playerBaseExp, Constant.playerGrowthExp));
        });
        //绑定卡片增加通知事件处理
        pm.player.cardController.onAdd.AddListener((value) =>
        {
            um.heroPanel.cardPlane.SetCard(value);
        });
        //絕殺為角色添加隨從時觸發以下的事件
        pm.onAddPet.AddListener((value) =>
        {
            // The tip opens only while the creature panel is closed; opening that panel through
            // onPet, bound below, closes the tip.
            if (!um.heroPanel.petPlane.gameObject.activeSelf)
            {
                um.heroPanel.petPlaneTip.open();
            }
        });
        //穿裝備后處理事件
        pm.onDressEquip.AddListener(equip => {
            // The talent view is redrawn only while it is visible; the equipment slots and list
            // are redrawn on every dress.
            if (um.heroPanel.talentPlane.gameObject.activeSelf) {
                um.heroPanel.talentPlane.UpdateTalent();
            }
            UpdateEquipPlane();
            um.heroPanel.equipPlane.UpdateEquipData();
        });
        //卸下裝備后處理事件
        pm.onUnDressEquip.AddListener(equip => {
            um.heroPanel.equipPlane.UpdateEquipData();
        });
        //天赋数量改变处理事件
        pm.onTalentChange.AddListener(Event_AddSkillForTalent);
        //角色升級觸發事件關聯
        pm.onLevelChange.AddListener(Event_PlayerLevelUp);
        // Player init reuses the level-up handler, so the experience text, talent lock and talent
        // count are set the same way on load as on level-up.
        pm.onInitPlayer.AddListener(Event_PlayerLevelUp);
        //装备分解事件处理
        pm.onRemoveEquip.AddListener(DecomposeEquipHandle);
        //装备获得时添加装备
        pm.onAddEquip.AddListener(equip => {
            // Each new item is added to the list; the tip opens only while the equipment panel is
            // closed, and onEquip below closes it again.
            um.heroPanel.equipPlane.AddEquip(equip);
            if (!um.heroPanel.equipPlane.gameObject.activeSelf) {
                um.heroPanel.equipPlaneTip.open();
            }
        });

        //天赋触发时触发绑定界面显示隐藏
        pm.onTalentChange.AddListener(() =>
        {
           // The tip stays open while talentCount is nonzero and closes once it reaches 0.
           if(pm.hero.talentCount != 0)
            {
                um.heroPanel.talentPlaneTip.open();
            }
            else
            {
                um.heroPanel.talentPlaneTip.close();
            }
           UpdateTalent();
        });

        //神物数量改变后更新随从补充物显示
        pm.onPetStuffChange.AddListener(UpdatePetStuffHandle);
        //絕殺神獸是更新對應信息
        pm.onPetExpChange.AddListener((pet) =>
        {
            um.heroPanel.petPlane.propertyBox.UpdatePet();
            um.heroPanel.petPlane.UpdatePetShowImageLevel();
        });
        //清空装备
        pm.onClearEquip.AddListener(()=> { um.heroPanel.equipPlane.Clear(); });
        //合成神獸
        um.heroPanel.petPlane.composeBox.onCompose.AddListener((p, p1) => {
            // Only the id of the composed result is used: both source creatures are removed and a
            // new level-1 creature with that id is added. The two input images are then emptied,
            // and the result image shows the new creature.
            var pet = PetManager.Compose(p, p1);
            pm.RemovePet(new Pet[] { p, p1 });
            um.heroPanel.petPlane.composeBox.petImage1.pet = null;
            um.heroPanel.petPlane.composeBox.petImage2.pet = null;
            um.heroPanel.petPlane.composeBox.petImageCompose.pet = pm.AddPet(pet.id, 1);
        });
        //分解神獸
        um.petTipsPanel.onDecompose.AddListener((pet) => {
            DecomposePet(pet);
         });
        
        //神獸上鎖
        um.heroPanel.petPlane.propertyBox.onLock.AddListener((pet) => {
            // Toggles the lock flag; locked creatures are skipped by PetCompose.
            pm.PetLock(pet, !pet.isLock);
        });
        //一鍵合成按鈕
        um.heroPanel.petPlane.starBtn2.onClick.AddListener(() => {
            PetCompose(2);
        });
        um.heroPanel.petPlane.starBtn3.onClick.AddListener(() => {
            PetCompose(3);
        });
        um.heroPanel.petPlane.starBtn4.onClick.AddListener(() => {
            PetCompose(4);
        });
        um.heroPanel.petPlane.starBtn5.onClick.AddListener(() => {
            PetCompose(5);
        });
        //一鍵分解按鈕
        um.heroPanel.altarPlane.decomposeBtn1.onClick.AddListener(() => {
            // The list from GetPetList is filtered again by DecomposePet(List<Pet>), which skips
            // fighting creatures.
            DecomposePet(pm.GetPetList(1, true));
        });
        um.heroPanel.altarPlane.decomposeBtn2.onClick.AddListener(() => {
            DecomposePet(pm.GetPetList(2, true));
        });
        um.heroPanel.altarPlane.decomposeBtn3.onClick.AddListener(() => {
            DecomposePet(pm.GetPetList(3, true));
        });
        um.heroPanel.altarPlane.decomposeBtn4.onClick.AddListener(() => {
            DecomposePet(pm.GetPetList(4, true));
        });
        //購買神獸
        um.heroPanel.altarPlane.storeBox.onBuy.AddListener((pet) => {
            // A purchase needs stuffPet1 to be at least the grade's price; with less, nothing
            // changes and no message is shown.
            var price = PetManager.GetPetGold(pet.grade);
            if (pm.stuffPet1 >= price)
            {
                pm.stuffPet1 -= price;
                pm.AddPet(pet.id, 1);
            }
        });
        //升星01
        um.heroPanel.altarPlane.onSynthesisPet.AddListener((pets) => {
            // Passes the chosen array to pm.SynthesisPet unchanged; PetCompose builds the same
            // call in fixed-size groups.
            pm.SynthesisPet(pets);
        });
        //--
        //打開神獸將自動關閉提示
        um.heroPanel.onPet.AddListener(()=> {
            um.heroPanel.petPlaneTip.close();
        });
        //打開裝備將自動關閉提示
        um.heroPanel.onEquip.AddListener(() => {
            um.heroPanel.equipPlaneTip.close();
        });
        //--
        //重新鑄造符文
        um.heroPanel.runePlane.onRecast.AddListener(()=> {
            // Random.Range(1,6) with ints yields 1 to 5. The new rune uses the current rune's part
            // and is only shown in the tips; pm's rune parts are not changed here.
            Rune rune = RuneUtils.CreateRune(UnityEngine.Random.Range(1,6), um.heroPanel.runePlane.currentRune.part);
            um.heroPanel.runePlane.SetEquipTips(rune);
        });
        //--
        //確認購買界面
        um.heroPanel.luckDrawPlane.onBuy.AddListener((value,id)=> {
            // The store's handler charges the stones and unlocks the pet or skill.
            um.storePanel.storePlane.onBuy.Invoke(value, id);
            // After forwarding, the treasure confirmation is hidden and the draw box is redrawn.
            um.heroPanel.luckDrawPlane.buyTreasurePlane.gameObject.SetActive(false);
            um.heroPanel.luckDrawPlane.UpdateBox();
        });
        //--

        //返回主界面
        um.heroPanel.setupPlane.mainBtn.onClick.AddListener(()=> {
            // Order: the main panel opens and hero panels close, then the mission scene is
            // destroyed and the creature hidden, and finally every battle sub-panel is closed so
            // the next adventure starts with none of them open.
            um.mainPanel.OpenPanel();
            um.heroPanel.CloseAll();


            //重新開始冒險流程
            mm.DestroyScene();
            pm.HidePet();

            //重置戰鬥子面板,關閉流程。
            um.petBattlePanel.ClosePanel();
            um.petSynthesisPanel.ClosePanel();
            um.skillSynthesisPanel.ClosePanel();
            um.skillSpoilsPanel.ClosePanel();
            um.inheritPetPanel.ClosePanel();
            um.inheritSkillPanel.ClosePanel();
            um.shopPanel.ClosePanel();
            um.storePanel.ClosePanel();
            um.eyesPanel.ClosePanel();
            um.selectSkillPanel.ClosePanel();
            um.settlePanel.ClosePanel();
            um.mapPanel.ClosePanel();
        });
        //切換語言事件處理
        um.heroPanel.setupPlane.dropdown.onValueChanged.AddListener(value =>
        {
            // Only sets LanguageManager.type; this handler does not redraw any text.
            LanguageManager.type = value;
        });



        // Sets the talent button's lock from the current level before any level event arrives.
        UpdateBtn();
        um.heroPanel.talentLockBtn.onClick.AddListener(()=> {
            Alert.Show("15级解锁");
        });
    }

    //1批量合成
    void PetCompose(int value)
    {
        // Creatures of grade value-1 that are neither locked nor fighting are merged in groups of
        // Constant.synthesisPetCount; a leftover group under that is left untouched. For example,
        // 10 eligible creatures give three merges and 1 stays. Each merge changes pm.petList, so
        // the loop walks a copy.
        Pet pet;
        var list = new List<Pet>();
        var pets = pm.petList.ToArray();
        for (int i = 0; i < pets.Length; i++)
        {
            pet = pets[i];
            // The source grade is value-1, so starBtn2 merges grade-1 creatures and starBtn5
            // merges grade-4 creatures.
            if (pet.grade == (value-1) && !pet.isLock && !pet.isFight)
            {
                list.Add(pet);
                if (list.Count == Constant.synthesisPetCount)
                {
                    pm.SynthesisPet(list.ToArray());
                    list.Clear();
                }
            }
        }
    }


    //更新角色形象
    void UpdatePetBattlePlane() {

    }
    //更新补充物
    void UpdatePetStuffHandle() {
        // stuffPet1 is also the amount spent by the creature store purchase bound above.
        um.heroPanel.petPlane.petStuffText.text = pm.stuffPet1.ToString();
    }

    //符文界面更新处理
    void UpdateRunePlane() {
        // Copies pm.runeController's three parts into the three images; this is called each time
        // the hero panel opens.
        um.heroPanel.runePlane.runeImage1.rune = pm.runeController.parts1;
        um.heroPanel.runePlane.runeImage2.rune = pm.runeController.parts2;
        um.heroPanel.runePlane.runeImage3.rune = pm.runeController.parts3;
    }
    //装备界面更新处理
    void UpdateEquipPlane() {
        um.heroPanel.equipPlane.parts1Data.equip = pm.equipController.parts1;
        um.heroPanel.equipPlane.parts2Data.equip = pm.equipController.parts2;
        um.heroPanel.equipPlane.parts3Data.equip = pm.equipController.parts3;
    }
    void UpdateTalent() {
        // When pm.hero is null, the count text keeps its previous value.
        if (pm.hero != null) {
            um.heroPanel.talentPlane.talentCountText.text = pm.hero.talentCount.ToString();
        }      
    }
    //更新绑卡片
    void UpdateCardPlane() {
        //绑定卡片信息
        foreach(Card c in pm.player.cardController.cardList)
        {
            um.heroPanel.cardPlane.SetCard(c);
        }
    }
    /// <summary>
    /// This single-creature overload does not check isFight; the list overload checks it before
    /// calling here.
    /// </summary>
    void DecomposePet(Pet value)
    {
        pm.DecomposePet(new Pet[] { value });
    }
    void DecomposePet(List<Pet> value)
    {
        foreach(Pet p in value)
        {
            if (!p.isFight)
            {
                DecomposePet(p);
            }
        }
    }
    #region 铁匠铺事件处理
    void ForgeEquipHandle(int grade,int parts) {
        Equip equip = Singleton<PlayerManager>.Instance.MakeEquipHandle(grade,parts);
        um.heroPanel.forgePlane.UpdateForge(equip);
    }
    #endregion

    //秘境事件处理
    void CreateSecretMission(int value) {
        MonoSingleton<MissionManager>.Instance.CreateSecretMission(value);
    }

    #region 分解装备事件处理
    /// <summary>
    /// Example: grade 2 decomposes immediately, while grade 4 or 5 passes DecomposeHandle and the
    /// grade to Alert.Show for confirmation.
    /// </summary>
    void DecomposeClickHandle(int value) {
        if (value < 4)
        {
            DecomposeHandle(value);
        }
        else
        {
            Alert.Show("确认分解", DecomposeHandle, null, value);
        }
    }
    /// <summary>
    /// The parameter is object so the method can be passed to Alert.Show; it is cast back to int.
    /// Equipped items are skipped, the list goes to DecomposeEquip even when empty, and then the
    /// forge material display is refreshed.
    /// </summary>
    void DecomposeHandle(object value) {
        var list = new List<Equip>();
        foreach(Equip e in pm.equipList)
        {
            if (e.grade == (int)value && !e.isEquip)
            {
                list.Add(e);
            }
        }
        pm.DecomposeEquip(list.ToArray());
        um.heroPanel.forgePlane.UpdateStuffHandle();
    }
    #region 资源出售
    void SellClickHandle(int value) {
        if (value < 4)
        {
            SellHandle(value);
        }
        else
        {
            Alert.Show("确认出售", SellHandle, (v) => { },value);
        }
    }
    /// <summary>
    /// Uses the same filter as DecomposeHandle, but skips the pm call when nothing matches and does
    /// not refresh the forge materials.
    /// </summary>
    void SellHandle(object value) {
        var list = new List<Equip>();
        foreach (Equip e in pm.equipList)
        {
            if (e.grade == (int)value && !e.isEquip)
            {
                list.Add(e);
            }
        }
        if (list.Count > 0)
        {
            pm.DecomposeEquip(list.ToArray());
        }
    }
    #endregion
    #endregion

    //装备选择处理
    void EquipChangeClickHandle(GameImage gameImage) {
        um.equipTipsPanel.SetEquipTips((gameImage as EquipImage).equip, false);
    }

    #region 装备提示面板处理

    void OnDecomposeEquip(Equip equip) {
        // For an equipped item, the slot image for its part (1 to 3) is emptied, and isEquip is
        // cleared before the item goes to DecomposeEquip.
        if (equip.isEquip) {
            if (equip.parts == 1) {
                um.heroPanel.equipPlane.parts1Data.equip = null;
            }
            if (equip.parts == 2) {
                um.heroPanel.equipPlane.parts2Data.equip = null;
            }
            if (equip.parts == 3) {
                um.heroPanel.equipPlane.parts3Data.equip = null;
            }
        }
        equip.isEquip = false;

        pm.DecomposeEquip(new Equip[] { equip });
    }

    void OnDressEquipHandle(Equip equip) {
        pm.DressEquip(equip);
    }
    //装备提示更新处理事件
    void UpdateEquipList(List<Equip> list) {
        // Adds the items to the equipment panel and then closes the tips panel.
        um.heroPanel.equipPlane.AddEquipList(list);
        um.ClosePanel(um.equipTipsPanel);
    }
    #endregion

    #region 天赋界面处理
    //天赋升级事件处理
    void OnUpdateTalentHandle(Talent talent) {
        pm.AddSkillForTalent(talent);
    }
    //天赋重置事件处理
    void OnResetTalentHandle() {
        pm.ResetTalent();
        // The talent plane is redrawn directly after the reset.
        um.heroPanel.talentPlane.UpdateTalent();
    }
    #endregion

    //改变界面角色属性数据
    void RefreshPlayerProperty() {
        um.heroPanel.propertyPlane.SetPlayer(pm.player);
    }

    //分解装备事件处理
    void DecomposeEquipHandle(Equip[] e) {
        um.heroPanel.equipPlane.RemoveEquip(e);
    }

    //天赋添加事件
    void Event_AddSkillForTalent() {
        RefreshPlayerProperty();
        // Talent texts are updated here only while the hero panel is active; when it is closed,
        // the count is set through UpdateTalent the next time it opens.
        if (um.heroPanel.gameObject.activeSelf) {
            um.heroPanel.talentPlane.talentCountText.text = pm.hero.talentCount.ToString();
            um.heroPanel.talentPlane.UpdateTalent();
        }
    }
    /// <summary>
    /// Runs on every level change and on player init.
    /// </summary>
    void Event_PlayerLevelUp() {
        RefreshPlayerProperty();
        um.heroPanel.propertyPlane.needGoldText.text = pm.player.needExp.Counting();
        UpdateBtn();
        UpdateTalent();

    }

    void UpdateBtn()
    {
        // Example: at level 14 the lock overlay shows and talentPlaneBtn is disabled; at 15 or
        // above the overlay is hidden and the button is enabled.
        if (pm.player.level >= 15)
        {
            um.heroPanel.talentPlaneBtnLock.gameObject.SetActive(false);
            um.heroPanel.talentPlaneBtn.enabled = true;
        }
        else
        {
            um.heroPanel.talentPlaneBtnLock.gameObject.SetActive(true);
            um.heroPanel.talentPlaneBtn.enabled = false;
        }
    }
}
