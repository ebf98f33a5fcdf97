/*
 * A pet tile that extends PetImage with a star row, level text, selection, highlight, account-lock
 * and in-battle markers. Setting pet stores it in the base, refreshes the battle icon and then
 * assigns petModel from pet.model. The petModel setter rebuilds the stars, head sprite and level.
 * Both setters finish by syncing the pet-lock icon, and each bool property writes its field and
 * toggles its overlay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class PetShowImage : PetImage
{
    public Image bgImage;
    public GameObject starBox;
    public UnityEngine.Object star;
    public Image selectImage;    //选中框
    public GameObject highlight; //高亮
    public Text levelText;  //等级文本
    public Image lockImage; //未解锁图片
    public GameObject petLockImage; //锁定图标
    public GameObject battleImage;  //出战图标


    private bool m_IsHighlight;
    private Color m_highlightColor;
    public bool isHighlight
    {
        get { return m_IsHighlight; }
        set
        {
            m_IsHighlight = value;
            highlight.gameObject.SetActive(value);
        }
    }

    public Color highlightColor
    {
        get { return m_highlightColor; }
        set
        {
            m_highlightColor = value;
            highlight.gameObject.GetComponent<Image>().color = value;
        }
    }

    private bool m_IsLock;
    /// <summary>
    /// This is the account-unlock overlay on lockImage. It is separate from petLockImage, which
    /// follows pet.isLock.
    /// </summary>
    public bool isLock
    {
        get { return m_IsLock; }
        set
        {
            m_IsLock = value;
            lockImage.gameObject.SetActive(value);
        }
    }





    /// <summary>
    /// Old stars are destroyed and one star instance is created per grade, so grade 3 gives three
    /// stars. UpdateLevel reads pet, so assigning a model without a pet leaves the level text
    /// unchanged.
    /// </summary>
    public override PetModel petModel
    {
        set
        {
            base.petModel = value;
            image.gameObject.SetActive(value != null);
            if (starBox != null)
                foreach (Transform t in starBox.transform)
                {
                    Destroy(t.gameObject);
                }
            if (value != null)
            {
                UpdateLevel();
                image.sprite = PetManager.GetPetHead(value.id);
                if (starBox != null)
                {
                    for (int i = 0; i < petModel.grade; i++)
                    {
                        Instantiate(star, starBox.transform);
                    }
                }
            }
            else
            {
                image.sprite = null;
            }
            UpdatePetLock();
        }
    }

    /// <summary>
    /// base.pet is assigned first because the petModel setter calls UpdateLevel, which reads pet. A
    /// null pet clears the model, the battle icon and the level text.
    /// </summary>
    public override Pet pet
    {
        set
        {
            base.pet = value;
            if (value != null)
            {
                UpdateFight();
                petModel = pet.model as PetModel;
            }
            else
            {
                petModel = null;
                battleImage.SetActive(false);
                levelText.text = "";
            }
            UpdatePetLock();
        }
    }

    public void UpdateFight()
    {
        battleImage.SetActive(pet.isFight);
    }

    /// <summary>
    /// Without a pet, the pet-lock icon is hidden rather than left in its previous state.
    /// </summary>
    public void UpdatePetLock()
    {
        if (pet == null)
        {
            petLockImage.SetActive(false);
            return;
        }
        petLockImage.SetActive(pet.isLock);
    }

    public void UpdateLevel()
    {
        if (!pet) return;
        levelText.text = pet.level.ToString();
    }

    private bool m_Select;
    /// <summary>
    /// selectImage is optional. Without it, only the flag changes.
    /// </summary>
    public bool select
    {
        set
        {
            m_Select = value;
            if (selectImage != null)
            {
                selectImage.gameObject.SetActive(m_Select);
            }
        }
        get
        {
            return m_Select;
        }
    }
}
