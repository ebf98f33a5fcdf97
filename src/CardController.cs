/*
 * Tracks a role's equipped cards, raising onAdd and onRemove as the list changes, and converts the
 * whole set to and from a ';'-separated text form through Code.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class CardController : BaseController
{
    public class CardControllerEvent : UnityEvent<Card>
    {
    }
    public CardControllerEvent onAdd
    {
        get;
        set;
    } = new CardControllerEvent();
    public CardControllerEvent onRemove
    {
        get;
        set;
    } = new CardControllerEvent();
    public List<Card> cardList
    {
        get;
    } = new List<Card>();

    public List<CardCommand> effectList = new List<CardCommand>();

    private void Start()
    {
    }
    public void AddCard(Card card)
    {
        cardList.Add(card);
        onAdd.Invoke(card);
    }
    public void RemoveCard(Card card)
    {
        cardList.Remove(card);
        onRemove.Invoke(card);
    }
    public string Code
    {
        get
        {
            string text = "";
            foreach (Card card in cardList)
            {
                text += card.Code;
                text += ";";
            }
            return text;
        }
        set
        {
            // Every current card is undressed first; a copy is iterated so the loop is unaffected
            // if Undress changes cardList.
            foreach (Card card in new List<Card>(cardList))
            {
                card.Undress();
            }
            foreach (string card2 in value.Split(new char[]
            {
                ';'
            }))
            {
                // Each entry is "name,number": "a,3;" calls CreateCard("a", 3). The empty piece
                // after the trailing ';' is skipped; an entry without a comma or with a
                // non-integer number throws.
                if (card2 != "")
                {
                    CardManager.CreateCard(card2.Split(',')[0], int.Parse(card2.Split(',')[1])).Dress();
                }
            }
        }
    }
}
