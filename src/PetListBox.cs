/*
 * Shows a scrollable list of pet tiles with filtering and selection. AddPet creates a tile through
 * PetManager under content, attaches a click handler and rebuilds the visible list. SynchroPlayer
 * also mirrors PlayerManager's pets through its add and remove events, and OnDestroy detaches
 * those same handlers. UpdateShow applies the showStar and showFight filters and then sets lock
 * overlays. Selection state lives on each tile, and the selected set is recomputed by scanning
 * petList.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 宠物列表框
/// </summary>
public class PetListBox : MonoBehaviour
{
    public Transform content;   //宠物列表容器
    public ScrollRect scrollRect;   //滑动框
    /// <summary>
    /// 0 shows every grade. Any other value shows only pets whose grade equals it.
    /// </summary>
    private int m_showStar; //显示的星级(0全显示)
    /// <summary>
    /// Stored so that OnDestroy can remove the exact delegate instances that were registered.
    /// </summary>
    private UnityAction<Pet[]> m_onAddPet;
    private UnityAction<Pet[]> m_onRemovePet;


    public bool SetVertical
    {
        set
        {
            scrollRect.vertical = value;
        }
    }

    public PetPlaneEvent onClick { get; set; } = new PetPlaneEvent();
    public List<PetShowImage> petList { get; private set; } = new List<PetShowImage>();    //宠物列表
    public List<PetShowImage> petShowList { get; private set; } = new List<PetShowImage>(); //当前显示列表

    /// <summary>
    /// 0 disables selection, 1 makes a click replace the previous selection, and larger values let
    /// clicks toggle tiles up to that many.
    /// </summary>
    public int canSelectCount = 1;   //可选个数
    private bool m_showFight = true;
    /// <summary>
    /// 选中列表
    /// </summary>
    public List<PetShowImage> petSelectList
    {
        get
        {
            List<PetShowImage> l = new List<PetShowImage>();
            foreach (var value in petList)
            {
                if (value.@select)
                {
                    l.Add(value);
                }
            }
            return l;
        }
    }

    /// <summary>
    /// 选中个数
    /// </summary>
    public int selectCount
    {
        get
        {
            return petSelectList.Count;
        }
    }

    /// <summary>
    /// Subscribes before adding the player's existing pets, so pets added through the event
    /// afterwards also get tiles.
    /// </summary>
    public void SynchroPlayer()
    {
        m_onAddPet = delegate (Pet[] value)
        {
            foreach (var value2 in value)
            {
                AddPet(value2);
            }
        };
        Singleton<PlayerManager>.Instance.onAddPet.AddListener(m_onAddPet);
        m_onRemovePet = delegate (Pet[] value)
        {
            foreach (var pet in value)
            {
                RemovePet(pet);
            }
        };
        Singleton<PlayerManager>.Instance.onRemovePet.AddListener(m_onRemovePet);
        foreach (var value in Singleton<PlayerManager>.Instance.petList)
        {
            AddPet(value);
        }
    }

    /// <summary>
    /// The null checks skip removal when SynchroPlayer never ran.
    /// </summary>
    private void OnDestroy()
    {
        if (m_onAddPet != null)
        {
            Singleton<PlayerManager>.Instance.onAddPet.RemoveListener(m_onAddPet);
        }
        if (m_onRemovePet != null)
        {
            Singleton<PlayerManager>.Instance.onRemovePet.RemoveListener(m_onRemovePet);
        }
    }

    public void ClearSelect()
    {
        foreach (var value in petList)
        {
            value.@select = false;
        }
    }

    public bool showFight
    {
        get { return m_showFight; }
        set
        {
            m_showFight = value;
            UpdateShow();
        }
    }

    public int showStar
    {
        get { return m_showStar; }
        set
        {
            m_showStar = value;
            UpdateShow();
        }
    }

    private bool m_showLock;
    /// <summary>
    /// Only stores the value. Unlike showStar and showFight, setting it does not refresh the list.
    /// </summary>
    public bool showLock
    {
        get { return m_showLock; }
        set
        {
            m_showLock = value;
        }
    }

    /// <summary>
    /// Example: with showStar 3 and showFight false, a grade-3 pet that is fighting is first
    /// activated by the grade test and then hidden by the fight test. petShowList receives only
    /// tiles still active after both tests.
    /// </summary>
    void UpdateShow()
    {
        petShowList = new List<PetShowImage>();
        foreach (var value in petList)
        {
            if (showStar == 0)
            {
                value.gameObject.SetActive(true);
            }
            else
            {
                value.gameObject.SetActive(value.pet.grade == showStar);
            }
            //这里隐藏战斗宠物
            if (value.gameObject.activeSelf && !showFight && value.pet.isFight)
            {
                value.gameObject.SetActive(false);
            }
            if (value.gameObject.activeSelf)
            {
                petShowList.Add(value);
            }
        }

        foreach (var value in petShowList)
        {
            // Lock overlays are recomputed from account unlocks only for visible tiles. Hidden
            // tiles keep their previous lock state.
            value.isLock = !Singleton<AccountManager>.Instance.HasUnlockPet(value.petModel.id);
        }
    }

    public PetShowImage AddPet(PetModel petModel)
    {
        PetShowImage petImage = PetManager.CreatePetImage(petModel);
        petImage.transform.SetParent(content, false);
        AddPetShowImage(petImage);
        return petImage;
    }

    public PetShowImage AddPet(Pet pet)
    {
        PetShowImage petImage = PetManager.CreatePetImage(pet);
        petImage.transform.SetParent(content, false);
        AddPetShowImage(petImage);
        return petImage;
    }

    void AddPetShowImage(PetShowImage petImage)
    {
        // The lock set here is overwritten by UpdateShow for any tile that ends up visible.
        petImage.isLock = false;
        petList.Add(petImage);
        petImage.onMouseClick.AddListener(delegate (GameImage value)
        {
            PetShowImage petShowImage = value as PetShowImage;
            // Example with canSelectCount 2 and two tiles selected: clicking a selected tile
            // deselects it and notifies. Clicking a third tile stops at the count check without
            // notifying. With a count of 1, ClearSelect empties the selection first, so the check
            // always passes.
            if (canSelectCount == 0) return;
            if (canSelectCount == 1)
            {
                ClearSelect();
            }
            else
            {
                if (petShowImage.select)
                {
                    petShowImage.select = false;
                    onClick.Invoke(petShowImage);
                    return;
                }
            }

            if (selectCount >= canSelectCount) return;
            // A pet the account has not unlocked is not selected, but onClick still fires for it.
            if (Singleton<AccountManager>.Instance.HasUnlockPet(petShowImage.petModel.id))
            {
                petShowImage.@select = true;
            }

            onClick.Invoke(petShowImage);
        });

        UpdateShow();
    }

    /// <summary>
    /// Matches tiles by reference, and every matching tile is removed. The i-- keeps the index on
    /// the element that shifted down after RemoveAt. petShowList is left as it is until the next
    /// UpdateShow.
    /// </summary>
    private void RemovePet(Pet pet)
    {
        PetImage petImage = null;
        for (int i = 0; i < petList.Count; i++)
        {
            if (petList[i].pet == pet)
            {
                petImage = petList[i];
                petList.RemoveAt(i);
                Destroy(petImage.gameObject);
                i--;
            }
        }
    }

    /// <summary>
    /// Appends to the existing tiles without clearing them.
    /// </summary>
    public void SetPet(List<Pet> pets)
    {
        foreach (Pet pet in pets)
        {
            AddPet(pet);
        }
    }

    public class PetPlaneEvent : UnityEvent<PetShowImage>
    {

    }

}
