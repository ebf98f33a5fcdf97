/*
 * A selectable reward entry that shows either a pet or a skill, depending on its id. It switches
 * which display is visible and fills in the name text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreasureItem : MonoBehaviour
{
    public Text nameText;

    public PetShowImage petShowImage;
    public SkillImage skillImage;

    public Button selectBtn;
    public Image selectImage;

    bool m_Selected;

    public bool isPet;
    public string id;
    /// <summary>
    /// The setter shows or hides selectImage to match the flag.
    /// </summary>
    public bool select
    {
        get { return m_Selected; }
        set
        {
            m_Selected = value;
            selectImage.gameObject.SetActive(value);
        }
    }

    public void SetId(string id)
    {
        this.id = id;
        // Any id that contains PET is treated as a pet, and every occurrence of PET is removed;
        // for example, "PET12" becomes "12". Other ids are kept as given.
        if (id.Contains("PET"))
        {
            isPet = true;
            this.id = id.Replace("PET", "");
            SetPet(this.id);
        }
        else
        {
            isPet = false;
            SetSkill(id);
        }
    }

    void SetSkill(string id)
    {
        skillImage.SetSkill(id);
        // The name comes from the skill that SetSkill resolved from the id.
        nameText.text = skillImage.skill.name;
        petShowImage.gameObject.SetActive(false);
        skillImage.gameObject.SetActive(true);
    }

    void SetPet(string id)
    {
        petShowImage.petModel = PetManager.CreatePetModel(id);
        nameText.text = petShowImage.petModel.name;
        petShowImage.gameObject.SetActive(true);
        skillImage.gameObject.SetActive(false);
    }

}
