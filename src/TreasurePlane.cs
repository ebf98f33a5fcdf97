/*
 * Shows treasure categories in tabs. Each of the five toggles, when switched on, shows its box's
 * container, found two parents up from the box, and hides the other four. The exit button
 * deactivates the panel. SetId empties all five boxes before asking TreasureManager for the data
 * of the given id.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreasurePlane : MonoBehaviour
{
    public Button exitBtn;

    public Text nameText;

    public Toggle toggleAbility;
    public Toggle toggleArtifact;
    public Toggle toggleEyes;
    public Toggle toggleCard;
    public Toggle togglePet;
    public Transform boxAbility;
    public Transform boxArtifact;
    public Transform boxEyes;
    public Transform boxCard;
    public Transform boxPet;
    public PetPropertyBox petBox;
    public SkillCard skillCard;
    private void Start()
    {
        exitBtn.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
        });

        // Only the toggle that turns on acts, so the tab being switched off does not hide the new
        // one.
        toggleAbility.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                Show(boxAbility);
            }
        });
        toggleArtifact.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                Show(boxArtifact);
            }
        });
        toggleEyes.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                Show(boxEyes);
            }
        });
        toggleCard.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                Show(boxCard);
            }
        });
        togglePet.onValueChanged.AddListener((bool value) =>
        {
            if (value)
            {
                Show(boxPet);
            }
        });
    }
    /// <summary>
    /// Everything is hidden first and the chosen container shown last, so the chosen one stays
    /// visible even if containers are shared.
    /// </summary>
    void Show(Transform g)
    {
        boxAbility.parent.parent.gameObject.SetActive(false);
        boxArtifact.parent.parent.gameObject.SetActive(false);
        boxEyes.parent.parent.gameObject.SetActive(false);
        boxCard.parent.parent.gameObject.SetActive(false);
        boxPet.parent.parent.gameObject.SetActive(false);
        g.parent.parent.gameObject.SetActive(true);
    }
    public void SetId(string id)
    {
        // All boxes are emptied before new data is requested, so entries from the previous id do
        // not remain.
        boxAbility.RemoveAll();
        boxArtifact.RemoveAll();
        boxEyes.RemoveAll();
        boxCard.RemoveAll();
        boxPet.RemoveAll();
        TreasureManager.Instance.GetData(id);
    }
}
