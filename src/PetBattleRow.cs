/*
 * Wraps the PetShowImage children of one battle row and relays their mouse events through its own
 * events, passing the image as the argument. Awake names the images 1, 2, 3 and so on in child
 * order, and GetPsi finds a slot by that number. On hover, an image is highlighted green when
 * canFightPet is true and red otherwise.
 */
using UnityEngine;
using UnityEngine.Events;

public class PetBattleRow : MonoBehaviour
{
    public PetBattleRowEvent onClick { get; set; } = new PetBattleRowEvent();
    public PetBattleRowEvent onDown { get; set; } = new PetBattleRowEvent();
    public PetBattleRowEvent onEnter { get; set; } = new PetBattleRowEvent();
    public PetBattleRowEvent onExit { get; set; } = new PetBattleRowEvent();
    public PetBattleRowEvent onUp { get; set; } = new PetBattleRowEvent();
    /// <summary>
    /// Filled in Awake and searched by GetPsi.
    /// </summary>
    public PetShowImage[] list;
    /// <summary>
    /// Set by PetBattlePanel after each mouse release, and read on hover to pick the highlight
    /// colour.
    /// </summary>
    public bool canFightPet;

    private void Awake()
    {
        // GetComponentsInChildren without arguments returns only active children, in hierarchy
        // order.
        list = GetComponentsInChildren<PetShowImage>();
        var index = 1;
        foreach (PetShowImage petShowImage in list)
        {
            petShowImage.onMouseEnter.AddListener((GameImage g) =>
            {
                (g as PetShowImage).isHighlight = true;

                if (canFightPet)
                {
                    (g as PetShowImage).highlightColor = Color.green;
                }
                else
                {
                    (g as PetShowImage).highlightColor = Color.red;
                }

                onEnter.Invoke(g as PetShowImage);
            });

            petShowImage.onMouseExit.AddListener((GameImage g) =>
            {
                (g as PetShowImage).isHighlight = false;
                onExit.Invoke(g as PetShowImage);
            });

            petShowImage.onMouseDown.AddListener((GameImage g) =>
            {
                onDown.Invoke(g as PetShowImage);
            });

            petShowImage.onMouseClick.AddListener((GameImage g) =>
            {
                onClick.Invoke(g as PetShowImage);
            });

            petShowImage.onMouseUp.AddListener((GameImage g) =>
            {
                onUp.Invoke(g as PetShowImage);
            });



            // These names are the slot numbers that PetBattlePanel parses and that GetPsi matches.
            petShowImage.name = index.ToString();
            index++;
        }
    }

    /// <summary>
    /// Linear search comparing the number's text with each name. It returns null when no slot
    /// carries that number, for example 0 or a number past the slot count.
    /// </summary>
    public PetShowImage GetPsi(int v)
    {
        foreach (var item in list)
        {
            if (v.ToString() == item.name)
            {
                return item;
            }
        }

        return null;
    }

    private void Update()
    {
    }


    public class PetBattleRowEvent : UnityEvent<PetShowImage> { }
}
