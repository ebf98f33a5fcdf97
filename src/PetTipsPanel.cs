/*
 * A pet detail popup with three modes: store, bag and handbook. OpenStore and OpenBook take a
 * PetModel and list its unique skills followed by its regular skills. OpenBag takes an owned Pet,
 * keeps both it and its model, shows up to four regular skills and sets the fight label. Each mode
 * chooses which buttons appear. The handlers raise events with the stored pet, or, for buying, the
 * model id after a confirmation alert. UpdateProperty builds the stat texts from the stored model
 * using colour rich-text tags.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class PetTipsPanel : BasePanel
{
    public PetShowImage petImage;

    public Text nameText;
    
    public Text levelText;
    
    public Text propertyText;
    
    public Text property1Text;

    /// <summary>
    /// 价格
    /// </summary>
    public Text goldText;
    
    /// <summary>
    /// 招募状态
    /// </summary>
    public Text fightText;
    
    /// <summary>
    /// 升级按钮
    /// </summary>
    public Button upLevelBtn;
    
    public Button exitBtn;
    
    public Button decomposeBtn;
    
    public Button fightBtn;
    
    public Button buyBtn;
    
    public PetSkillBox[] skillboxs;

    /// <summary>
    /// Assigned only by OpenBag. The fight, decompose and level-up events pass it, and those
    /// buttons are shown only in bag mode.
    /// </summary>
    private Pet m_Pet;
    /// <summary>
    /// Set by every mode. UpdateProperty and the buy handler read it, so it must be assigned before
    /// either runs.
    /// </summary>
    private PetModel m_PetModel;
    
    public PetTipsEvent onFight { get; set; } = new PetTipsEvent();
    
    public PetTipsEvent onDecompose { get; set; } = new PetTipsEvent();
    
    public PetTipsEvent onLevelUp { get; set; } = new PetTipsEvent();
    
    public PetStoreTipsEvent onBuy { get; set; } = new PetStoreTipsEvent();
    
    public class PetTipsEvent : UnityEvent<Pet> { }
    
    public class PetStoreTipsEvent : UnityEvent<string> { }

    private void Start()
    {
        exitBtn.onClick.AddListener((() =>
        {
            ClosePanel();
        }));
        
        decomposeBtn.onClick.AddListener((() =>
        {
            onDecompose.Invoke(m_Pet);
        }));
        fightBtn.onClick.AddListener((() =>
        {
            onFight.Invoke(m_Pet);
            // Reads isFight after the listeners have run, so the label reflects whatever state
            // they left.
            fightText.text = m_Pet.isFight ? "休息" : "出战";
        }));
     
        upLevelBtn.onClick.AddListener((() =>
        {
            onLevelUp.Invoke(m_Pet);
        }));
        buyBtn.onClick.AddListener((() =>
        {
            // The purchase event fires only from the alert's callback, carrying the stored model's
            // id.
            Alert.Show("是否购买",(obj) =>
            {
                onBuy.Invoke(m_PetModel.id);
            });
        }));
    }

    public void OpenStore(PetModel model)
    {
        buyBtn.gameObject.SetActive(true);
        upLevelBtn.gameObject.SetActive(false);
        fightBtn.gameObject.SetActive(false);
        decomposeBtn.gameObject.SetActive(false);
        
        SetPetModel(model);
    }

    public void OpenBag(Pet pet)
    {
        buyBtn.gameObject.SetActive(false);
        upLevelBtn.gameObject.SetActive(true);
        fightBtn.gameObject.SetActive(true);
        decomposeBtn.gameObject.SetActive(true);
        
        SetPet(pet);
    }

    public void OpenBook(PetModel model)
    {
        buyBtn.gameObject.SetActive(false);
        upLevelBtn.gameObject.SetActive(false);
        fightBtn.gameObject.SetActive(false);
        decomposeBtn.gameObject.SetActive(false);
        
        SetPetModel(model);
    }

    private void SetPetModel(PetModel model)
    {
        // Stored first because UpdateProperty, called a few lines below, reads m_PetModel.
        m_PetModel = model;
        OpenPanel();
        petImage.petModel = model;
        nameText.text = model.name;
        
        UpdateProperty();
        
        //独有技能
        for (int i = 0; i < model.uniqueSkillList.Count; i++)
        {
            if (i > model.uniqueSkillList.Count - 1)
            {
                skillboxs[i].gameObject.SetActive(false);
                continue;
            }
            skillboxs[i].gameObject.SetActive(true);
            skillboxs[i].SetSkill(model.uniqueSkillList[i] , model);
        }
        //固有技能
        int offset = model.uniqueSkillList.Count;
        for (int i = offset; i < skillboxs.Length; i++)
        {
            if (i - offset > model.skillList.Count - 1)
            {
                skillboxs[i].gameObject.SetActive(false);
                continue;
            }
            skillboxs[i].gameObject.SetActive(true);
            skillboxs[i].SetSkill(model.skillList[i - offset] , model);
        }
    }

    private void SetPet(Pet pet)
    {
        OpenPanel();
        m_Pet = pet;
        m_PetModel = pet.model as PetModel;
        petImage.pet = pet;
        nameText.text = pet.name;
        UpdateProperty();
        
        // Exactly four boxes are handled here. Regular skills beyond the fourth are not shown, and
        // boxes from index 4 onward are left untouched.
        for (int i = 0; i < 4; i++)
        {
            if (i > (pet.model as PetModel).skillList.Count - 1)
            {
                skillboxs[i].gameObject.SetActive(false);
                continue;
            }
            skillboxs[i].gameObject.SetActive(true);
            skillboxs[i].SetSkill((pet.model as PetModel).skillList[i] , pet.model as PetModel);
        }
        // The label is picked from the pet's current isFight state, the same way the fight button
        // does after a toggle.
        fightText.text = pet.isFight ? "休息" : "出战";
    }

    public void UpdateProperty()
    {
        string str = "";
        str += ("攻击:  " + S(m_PetModel.property.attack.bigValue.Counting()) + "\n");
        if (m_PetModel.canShoot)
        {
            // The speed and bounce-count lines appear only for pets that can shoot. Speed is
            // formatted with two decimals.
            str += ("攻击速度:  " + S(m_PetModel.property.attackSpeed.value.ToString("f2")) + "\n" + "弹射次数:  "+ S(m_PetModel.property.ballLife.value) +"\n");
        }
        propertyText.text = str;
        
        str = "";
        str += ("暴击率:  " + S(m_PetModel.property.criticalChance.value.P(100)) + "\n") ;
        str += ("暴击伤害:  " + S(m_PetModel.property.criticalDamage.value.P(100) )+ "\n") ;
        
        property1Text.text = str;
        levelText.text = ("等级:  " + S( m_PetModel.level.ToString()));
        // The gold text shows the experience GetNeedExp returns for the model's current level.
        goldText.text = m_PetModel.GetNeedExp(m_PetModel.level).Counting();
        
        
    }
    
    private string SP(float v)
    {
        // Formats a fraction as a coloured percent; for example, 0.25 becomes 25%.
        return string.Format("<color=#4D2626>{0}%</color>" , v * 100);
    }

    private string S(object v)
    {
        // Wraps any value's default string form in the same colour tag.
        return string.Format("<color=#4D2626>{0}</color>" , v);
    }
}
