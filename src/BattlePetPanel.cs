/*
 * Shows the player's non-fighting pets in a box, and places battle pets at given points in a
 * battle area. Pointer enter and exit over the two drop zones are forwarded as separate events.
 * Pointer-down on each pet image is also forwarded, so the drag logic lives in the listeners. The
 * box is rebuilt from PlayerManager.petList whenever pets are added or removed, and after each
 * battle placement.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class BattlePetPanel : BasePanel
{
    public BattlePetPanelEvent onPetBoxEnter { get; set; } = new BattlePetPanelEvent();
    public BattlePetPanelEvent onPetBoxExit { get; set; } = new BattlePetPanelEvent();

    public BattlePetPanelEvent onPetBattleEnter { get; set; } = new BattlePetPanelEvent();
    public BattlePetPanelEvent onPetBattleExit { get; set; } = new BattlePetPanelEvent();


    public BattlePetPanelDownEvent onBoxPetDown { get; set; } = new BattlePetPanelDownEvent();
    public BattlePetPanelDownEvent onBattlePetDown { get; set; } = new BattlePetPanelDownEvent();

    public GameObject petBox;
    public RectTransform petBattleBox;
    public ScrollRect scrollRect;
    public HorizontalLayoutGroup group;
    public Text petCountText;

    public GameImage putPetBox;
    public GameImage putPetBattleBox;

    public PetLine petLine;

    private void Awake()
    {
        // The pet array passed by the event is ignored; the whole box is rebuilt from the player's
        // list instead.
        pm.onAddPet.AddListener((Pet[] p) =>
        {
            UpdatePetBox();
        });
        pm.onRemovePet.AddListener((Pet[] p) =>
        {
            UpdatePetBox();
        });

        putPetBox.onMouseEnter.AddListener((g) =>
        {
            onPetBoxEnter.Invoke();
        });
        putPetBox.onMouseExit.AddListener((g) =>
        {
            onPetBoxExit.Invoke();
        });

        putPetBattleBox.onMouseEnter.AddListener((g) =>
        {
            onPetBattleEnter.Invoke();
        });
        putPetBattleBox.onMouseExit.AddListener((g) =>
        {
            onPetBattleExit.Invoke();
        });
    }

    public void SetPetToBattle(Pet pet, Vector2 point)
    {
        // A new image is created on every call. UpdatePetBox below skips only pets whose isFight
        // is set, so this pet also appears in the box unless isFight was set before the call.
        var obj = PetManager.CreatePetImage(pet);
        obj.transform.SetParent(petBattleBox.transform);
        obj.enable = true;
        // point is used as an anchored position inside petBattleBox.
        obj.GetComponent<RectTransform>().anchoredPosition = point;
        obj.onMouseDown.AddListener((g) =>
        {
            onBattlePetDown.Invoke(g);
        });
        UpdatePetBox();
    }

    /// <summary>
    /// pet is not used here; the box rebuild picks the pet up once its isFight flag is false.
    /// </summary>
    public void SetPetToBox(Pet pet)
    {

        UpdatePetBox();
    }

    public void UpdatePetBox()
    {
        petBox.RemoveAll();
        // Each pass creates a new image and pointer-down listener for every pet whose isFight is
        // false.
        foreach (var i in Singleton<PlayerManager>.Instance.petList)
        {
            if (!i.isFight)
            {
                var obj = PetManager.CreatePetImage(i);
                obj.transform.SetParent(petBox.transform);
                obj.enable = true;
                obj.onMouseDown.AddListener((g) =>
                 {
                     onBoxPetDown.Invoke(g);
                 });
            }

        }
    }



    public class BattlePetPanelEvent : UnityEvent { }

    public class BattlePetPanelDownEvent : UnityEvent<GameImage> { }
}
