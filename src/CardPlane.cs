/*
 * Adds a MiniCard under box for each card passed to SetCard; repeated calls keep appending new
 * cards.
 */
using System.Collections.Generic;
using UnityEngine;
public class CardPlane : MonoBehaviour {
    public GameObject box;
    public List<CardBox> cardList = new List<CardBox>();
    public void SetCard(Card card) {
        var miniCard = ObjectProp.Instantiate("UI/MiniCard", box.transform, "");
        miniCard.GetComponent<MiniCard>().SetCard(card);
    }
    private void Start() {

    }
    private void Update() {
    }
}
