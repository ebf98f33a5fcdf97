/*
 * Fills the card panel with card choices; when one is picked, it equips it on the player, closes
 * the panel and runs the stored callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardMediator : Mediator
{
    private UnityEngine.Events.UnityAction action;

    void Start()
    {
        InitPanelEvent();
        onInitComplete.Invoke(this);
    }

    private void InitPanelEvent()
    {
    }

    /// <summary>
    /// 进入卡片选择面板事件处理
    /// </summary>
    private void OnIntoCardPanelHandle()
    {
        // Destroys the previous card views so that opening the panel again does not stack choices.
        foreach (Transform i in um.cardPanel.box.transform)
        {
            Object.Destroy(i.gameObject);
        }
        List<string> list = new List<string>();
        list.Add("9000");
        list.Add("9000");


        // If Extension.R(0.05f) holds, random ids fill positions 2 up to cardShowCount; otherwise
        // a third 9000 is added. Example: cardShowCount 5 adds 3 random ids, giving 5 cards.
        if (Extension.R(0.05f))
        {
            for (int i = 2; i < pm.player.property.cardShowCount.value; i++)
            {
                // Random.Range with int bounds excludes the upper bound, so index stays inside
                // cardIdList; the same id can be drawn more than once.
                int index = Random.Range(0, CardManager.cardIdList.Count);
                string id = CardManager.cardIdList[index];
                list.Add(id);

            }
        }
        else
        {
            list.Add("9000");
        }


        foreach (var id in list)
        {
            var card = CardManager.CreateCard(id, 1);
            card.role = pm.player;
            var cardBox = um.cardPanel.SetCard(card);
            cardBox.selectBtn.gameObject.SetActive(true);
            // card is a new variable on each foreach iteration, so each button passes its own
            // card.
            cardBox.selectBtn.onClick.AddListener(() =>
            {
                OnClickCardBoxHandle(card);
            });
        }

    }

    private void OnClickCardBoxHandle(Card card)
    {
        // The role is set again before Dress; then the panel closes and the stored callback runs.
        card.role = pm.player;
        card.Dress();
        um.ClosePanel(um.cardPanel);
        action();
    }

}
