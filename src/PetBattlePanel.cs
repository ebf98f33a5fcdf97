/*
 * Shows the player's pet list beside three battle rows and lets the player drag a pet from the
 * list or from a row slot onto a slot. Pressing a pet makes it the current image, and Update shows
 * a line from it once the cursor has moved more than 5 pixels. Hovering a row slot sets point to
 * (slot number, row number), and entering the list area resets it to (0,0). On mouse release,
 * onChange receives the current pet and point, and the list, rows and count text are refreshed
 * from PlayerManager. Init rebuilds the list whenever pm reports pets added or removed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class PetBattlePanel : BasePanel
{
    public GameObject petBox;
    public UnityEngine.UI.ScrollRect scrollRect;
    public PetBattleRow petBattleRow1;
    public PetBattleRow petBattleRow2;
    public PetBattleRow petBattleRow3;
    public PetPropertyBox petPropertyBox;
    public GameImage putPetBox;
    public PetLine petLine;
    public UnityEngine.UI.Button exitBtn;
    public PetShowImage currentPetImage;
    public UnityEngine.UI.Text battlePetCountText;
    /// <summary>
    /// True only while the cursor is inside putPetBox, as set by that box's enter and exit
    /// listeners.
    /// </summary>
    public bool moveBoxEnter;

    private Vector3 lastMousePosition;
    private bool isMouseDown;
    /// <summary>
    /// Drop target sent with onChange: x is the slot name parsed as an int and y the row, 1 to 3.
    /// It is (0,0) after the cursor enters the list area.
    /// </summary>
    public Vector2 point;


    public PetBattlePanelEvent onChange { get; set; } = new PetBattlePanelEvent();
    /// <summary>
    /// One image per pet in PlayerManager.petList, rebuilt by Init; UpdatePetBox hides the images
    /// whose pet is fighting.
    /// </summary>
    List<PetShowImage> psiList = new List<PetShowImage>();

    private void Start()
    {
        pm.onAddPet.AddListener((Pet[] v) =>
         {
             Init();
         });

        pm.onRemovePet.AddListener((Pet[] v) =>
        {
            Init();
        });

        putPetBox.onMouseEnter.AddListener((GameImage g) =>
        {
            moveBoxEnter = true;
        });

        putPetBox.onMouseExit.AddListener((GameImage g) =>
        {
            moveBoxEnter = false;
        });

        petBattleRow1.onEnter.AddListener((PetShowImage p) =>
        {
            // PetBattleRow.Awake names slots "1", "2" and so on, so int.Parse gives the slot
            // number; hovering the third slot of row 2 sets point to (3, 2).
            OnMouseEnter(new Vector2(int.Parse(p.name), 1));
        });

        petBattleRow2.onEnter.AddListener((PetShowImage p) =>
        {
            OnMouseEnter(new Vector2(int.Parse(p.name), 2));
        });

        petBattleRow3.onEnter.AddListener((PetShowImage p) =>
        {
            OnMouseEnter(new Vector2(int.Parse(p.name), 3));
        });

        // A press on a row slot starts a drag only when the slot holds a pet (see
        // DownBattlePetImage).
        petBattleRow1.onDown.AddListener((PetShowImage p) =>
        {
            DownBattlePetImage(p);
        });

        petBattleRow2.onDown.AddListener((PetShowImage p) =>
        {
            DownBattlePetImage(p);
        });

        petBattleRow3.onDown.AddListener((PetShowImage p) =>
        {
            DownBattlePetImage(p);
        });

        // Entering the list area resets point, so a release there sends (0,0) instead of the last
        // slot hovered.
        scrollRect.GetComponent<GameImage>().onMouseEnter.AddListener((GameImage v) =>
        {
            point = new Vector2(0, 0);
        });

        // Runs after the listeners are added, so later add and remove events rebuild the same way
        // the first build does.
        Init();
    }

    void OnMouseEnter(Vector2 v)
    {
        point = v;
    }

    /// <summary>
    /// Hides the line and clears its target, so a drag that was under way does not keep drawing
    /// when the panel is shown again.
    /// </summary>
    private void OnDisable()
    {
        petLine.gameObject.SetActive(false);
        petLine.petTransform = null;
    }

    void DownBattlePetImage(PetShowImage psi)
    {
        if (psi.pet != null)
        {
            MouseDownPsi(psi);
        }
    }

    void Init()
    {
        // Existing images are cleared before rebuilding, so running Init on every add or remove
        // event does not duplicate them.
        petBox.RemoveAll();
        psiList = new List<PetShowImage>();
        foreach (var item in Singleton<PlayerManager>.Instance.petList)
        {
            PetShowImage psi = PetManager.CreatePetImage(item);
            psi.transform.SetParent(petBox.transform, false);
            psi.enable = true;
            psi.onMouseDown.AddListener((GameImage g) =>
            {
                MouseDownPsi(g as PetShowImage);
                // Vertical scrolling is turned off while dragging from the list, so the drag does
                // not scroll it; Update turns it back on at mouse release.
                scrollRect.vertical = false;
            });

            psiList.Add(psi);
        }

        UpdatePetBox();
        // Shows fighting pets over the battlePetCount limit, for example "2/5".
        battlePetCountText.text = string.Format("{0}/{1}", pm.GetFightPetCount(), pm.player.property.battlePetCount.value);
    }

    /// <summary>
    /// Shared by list presses and row presses. It shows the pet's model in the property box and
    /// stores the press position that Update measures the drag threshold from.
    /// </summary>
    public void MouseDownPsi(PetShowImage psi)
    {
        currentPetImage = psi;
        petPropertyBox.SetPetModel(psi.petModel);
        isMouseDown = true;
        lastMousePosition = Input.mousePosition;
    }

    private void Update()
    {
        if (currentPetImage && isMouseDown)
        {
            // The threshold is per axis. A press at (100,100) with the cursor now at (104,106)
            // differs by 6 on y, so the line is shown.
            if (Mathf.Abs(lastMousePosition.x - Input.mousePosition.x) > 5 || Mathf.Abs(lastMousePosition.y - Input.mousePosition.y) > 5)
            {
                petLine.gameObject.SetActive(true);
                petLine.petTransform = currentPetImage.GetComponent<RectTransform>();
            }
        }

        // Fires on any left-button release, with or without a drag. onChange is only raised when a
        // pet image is current, but the refresh below always runs.
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDown = false;
            scrollRect.vertical = true;
            if (currentPetImage)
            {
                onChange.Invoke(currentPetImage.pet, point);
            }

            battlePetCountText.text = string.Format("{0}/{1}", pm.GetFightPetCount(), pm.player.property.battlePetCount.value);

            // Each row gets the same flag, so its hover highlight turns green or red.
            var canFightPet = Singleton<PlayerManager>.Instance.CanFightPet();
            petBattleRow1.canFightPet = canFightPet;
            petBattleRow2.canFightPet = canFightPet;
            petBattleRow3.canFightPet = canFightPet;

            UpdatePetBox();
            petLine.gameObject.SetActive(false);
            petLine.petTransform = null;
            // Clearing the current image stops the next release from sending the same pet again.
            currentPetImage = null;
        }
    }

    /// <summary>
    /// Hides list images whose pet is fighting and refreshes each image's fight display, then fills
    /// the row slots.
    /// </summary>
    public void UpdatePetBox()
    {
        foreach (PetShowImage psi in psiList)
        {
            psi.gameObject.SetActive(!psi.pet.isFight);
            psi.UpdateFight();
        }

        UpdateBattlePetBox();
    }

    /// <summary>
    /// Each key in petBattlePosition is (slot, row). The row is chosen by y, and the slot is found
    /// by its name through GetPsi; keys with any other y are skipped. For example, key (3,1) puts
    /// the pet in slot "3" of petBattleRow1.
    /// </summary>
    void UpdateBattlePetBox()
    {
        foreach (KeyValuePair<Vector2, Pet> item in Singleton<PlayerManager>.Instance.petBattlePosition)
        {
            var y = item.Key.y;
            if (1f.Equals(y))
            {
                petBattleRow1.GetPsi((int)item.Key.x).pet = item.Value;
            }
            else if (2f.Equals(y))
            {
                petBattleRow2.GetPsi((int)item.Key.x).pet = item.Value;
            }
            else if (3f.Equals(y))
            {
                petBattleRow3.GetPsi((int)item.Key.x).pet = item.Value;
            }
        }

        battlePetCountText.text = string.Format("{0}/{1}", pm.GetFightPetCount(), pm.player.property.battlePetCount.value);
    }


    /// <summary>
    /// Arguments are the dragged pet and the drop point.
    /// </summary>
    public class PetBattlePanelEvent : UnityEvent<Pet, Vector2> { }
}
