/*
 * Runs a tabbed handbook panel. Five toggles each show one list box (ability, artifact, eyes,
 * card, pet), and clicking an entry shows its details in either the skill card or the pet property
 * panel. SetList fills the lists from id arrays, hides tabs with no entries, optionally marks
 * entries as locked from the account's unlocks, and then opens the first tab still visible. Start
 * wires up the toggles and list clicks and listens for pet unlocks to refresh lock states.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandbookBox : MonoBehaviour
{
    public Toggle toggleAbility;
    public Toggle toggleArtifact;
    public Toggle toggleEyes;
    public Toggle toggleCard;
    public Toggle togglePet;

    public SkillListBox boxAbility;
    public SkillListBox boxArtifact;
    public SkillListBox boxEyes;
    public SkillListBox boxCard;
    public PetListBox boxPet;

    public PetPropertyBox petPropertyBox;
    public SkillCard skillPropertyBox;

    public UnityEngine.Object skillObject;
    public UnityEngine.Object petObject;

    public bool showLock = false;

    /// <summary>
    /// Toggle listeners only react to being turned on. The tab being turned off is hidden by Show
    /// when the new tab is turned on.
    /// </summary>
    void Start()
    {
        toggleAbility.onValueChanged.AddListener((value)=> {
            if (value)
            {
                Show(boxAbility.gameObject);
            }
        });

        toggleArtifact.onValueChanged.AddListener((value) => {
            if (value)
            {
                Show(boxArtifact.gameObject);
            }
        });

        toggleEyes.onValueChanged.AddListener((value) => {
            if (value)
            {
                Show(boxEyes.gameObject);
            }
        });

        toggleCard.onValueChanged.AddListener((value) => {
            if (value)
            {
                Show(boxCard.gameObject);
            }
        });

        togglePet.onValueChanged.AddListener((value) => {
            if (value)
            {
                Show(boxPet.gameObject);
            }
        });

        // All four skill lists send their clicks to the same skill card, keyed by skill id.
        boxAbility.onClick.AddListener((ssi)=> {
            skillPropertyBox.SetSkillByPlayer(ssi.skill.id);
        });

        boxArtifact.onClick.AddListener((ssi) => {
            skillPropertyBox.SetSkillByPlayer(ssi.skill.id);
        });

        boxEyes.onClick.AddListener((ssi) => {
            skillPropertyBox.SetSkillByPlayer(ssi.skill.id);
        });

        boxCard.onClick.AddListener((ssi) => {
            skillPropertyBox.SetSkillByPlayer(ssi.skill.id);
        });

        boxPet.onClick.AddListener((psi) => {
            petPropertyBox.SetPetModel(psi.petModel);
        });

        // Initial state: skill details visible, pet details hidden, and the eyes tab and its box
        // hidden regardless of the data.
        petPropertyBox.gameObject.SetActive(false);
        skillPropertyBox.gameObject.SetActive(true);

        boxEyes.gameObject.SetActive(false);
        toggleEyes.gameObject.SetActive(false);


        // Recomputes the lock state of every listed pet whenever any pet is unlocked. This
        // listener is added whether or not showLock is set.
        Singleton<AccountManager>.Instance.onUnlockPet.AddListener((s) => {
            foreach (var item in boxPet.petList)
            {
                item.isLock = !Singleton<AccountManager>.Instance.HasUnlockPet(item.petModel.id);
            }
        });
    }

    /// <summary>
    /// Hides all five boxes before activating g, so only one is visible. The detail panel follows:
    /// pet details for the pet box, the skill card for any other box.
    /// </summary>
    private void Show(GameObject g)
    {
        boxAbility.gameObject.SetActive(false);
        boxArtifact.gameObject.SetActive(false);
        boxEyes.gameObject.SetActive(false);
        boxCard.gameObject.SetActive(false);
        boxPet.gameObject.SetActive(false);
        g.gameObject.SetActive(true);

        if (g == boxPet.gameObject)
        {
            petPropertyBox.gameObject.SetActive(true);
            skillPropertyBox.gameObject.SetActive(false);
        }
        else
        {
            petPropertyBox.gameObject.SetActive(false);
            skillPropertyBox.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The arrays must be non-null, and each id must exist in the matching SkillManager dictionary
    /// or the lookup throws. Lock flags are set only when showLock is true.
    /// </summary>
    public void SetList(string[] ability, 
                string[] artifact, 
                string[] eyes,
                string[] card,
                string[] pet)
    {
        if (ability.Length != 0)
        {
            foreach (var id in ability)
            {
                var ssi =  boxAbility.AddSkill(SkillManager.abilityDictionary[id].skill);
                if (showLock)
                {
                    // isLock is the inverse of the unlock check, so an unlocked skill is displayed
                    // as unlocked.
                    ssi.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(id);
                }
            }
            
        }
        else
        {
            toggleAbility.gameObject.SetActive(false);
        }

        if (artifact.Length != 0)
        {
            foreach (var id in artifact)
            {
                var ssi = boxArtifact.AddSkill(SkillManager.artifactDictionary[id].skill);
                if (showLock)
                {
                    ssi.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(id);
                }
            }
        }
        else
        {
            toggleArtifact.gameObject.SetActive(false);
        }

        if (eyes.Length != 0)
        {
            foreach (var id in eyes)
            {
                var ssi = boxEyes.AddSkill(SkillManager.eyesDictionary[id].skill);
                if (showLock)
                {
                    ssi.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(id);
                }
            }
        }
        else
        {
            toggleEyes.gameObject.SetActive(false);
        }

        if (card.Length != 0)
        {
            foreach (var id in card)
            {
                var ssi = boxCard.AddSkill(SkillManager.cardDictionary[id].skill);
                if (showLock)
                {
                    ssi.isLock = !Singleton<AccountManager>.Instance.HasUnlockSkill(id);
                }
            }
        }
        else
        {
            toggleCard.gameObject.SetActive(false);
        }

        if (pet.Length != 0)
        {
            foreach (var id in pet)
            {
                var psi = boxPet.AddPet(PetManager.CreatePetModel(id));
                if (showLock)
                {
                    psi.isLock = !Singleton<AccountManager>.Instance.HasUnlockPet(id);
                }
            }
        }
        else
        {
            togglePet.gameObject.SetActive(false);
        }

        //使用activeSelf这一属性来判断节点的显示隐藏
        if (toggleAbility.gameObject.activeSelf)
        {
            // Tabs are chosen in the order ability, artifact, eyes, card, pet, and the first
            // toggle still active wins; for example, with no abilities but some artifacts, the
            // artifact tab opens. Setting isOn fires the toggle's listener only if Start has
            // already wired it and the value changes, so Show is also called directly. If every
            // array is empty, no tab is selected.
            toggleAbility.isOn = true;
            Show(boxAbility.gameObject);
        }
        else if (toggleArtifact.gameObject.activeSelf)
        {
            toggleArtifact.isOn = true;
            Show(boxArtifact.gameObject);
        }
        else if (toggleEyes.gameObject.activeSelf)
        {
            toggleEyes.isOn = true;
            Show(boxEyes.gameObject);
        }
        else if (toggleCard.gameObject.activeSelf)
        {
            toggleCard.isOn = true;
            Show(boxCard.gameObject);
        }
        else if (togglePet.gameObject.activeSelf)
        {
            togglePet.isOn = true;
            Show(boxPet.gameObject);
        }
    }
}
