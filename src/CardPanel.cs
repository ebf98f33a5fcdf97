/*
 * Spawns card views into box. SetCard instantiates the card prefab, centres it, binds the Card,
 * and returns its CardBox so the caller can wire its buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardPanel : BasePanel
{

    public GameObject box;

    public Button enterBtn;


    void Start()
    {

    }

    public CardBox SetCard(Card c)
    {
        var card = ObjectProp.Instantiate("UI/Image/Card/Card" , box.transform,"");
        card.transform.localPosition = Vector3.zero;
        var cBox = card.GetComponent<CardBox>();
        cBox.SetCard(c);
        return cBox;
    }

    void Update()
    {

    }
}
