/*
 * Base for cards worn by a role. Each card keeps a list of card commands, and its level setting
 * rebuilds that list. Equipping pushes those commands into the role's CardController and enables
 * them; unequipping pulls them out and disables them. Dress, Undress and level changes all go
 * through Add, which does nothing until a role is set.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Numerics;

public class Card : Item
{
    public bool repeat;
    private List<CardCommand> effectList = new List<CardCommand>();
    private CardController cardController;

    public override Role role
    {
        get
        {
            return base.role;
        }
        set
        {
            base.role = value;
            // The controller is cached only when the role's object has one; otherwise the
            // previously cached value stays.
            var cardController = m_Role.GetComponent<CardController>();
            if (cardController)
            {
                this.cardController = cardController;
            }
        }
    }

    public virtual int maxLevel
    {
        get
        {
            return 1;
        }
    }

    public override int level
    {
        set
        {
            // Old commands must leave the controller and be disabled before the list is cleared,
            // because afterwards nothing here refers to them; PropertyHandle then refills
            // effectList for the new level.
            Add(false);
            m_Level = value;
            effectList.Clear();
            PropertyHandle();
            if (isEquip)
            {
                Add(true);
            }
        }
    }

    protected virtual void PropertyHandle()
    {

    }

    public string S(object o)
    {
        return string.Format("<color=#00cd00>{0}</color>", o);
    }

    private void Add(bool value)
    {
        if (m_Role)
        {
            RefreshRolePropertyHandle(value);
            RefreshCardCommandHandle(value);
        }
    }

    public override void Dress()
    {
        Add(true);
        cardController.AddCard(this);
    }

    public override void Undress()
    {
        Add(false);
        cardController.RemoveCard(this);
    }

    public void SetCardCommand(CardCommand cardCommand)
    {
        effectList.Add(cardCommand);
    }

    protected void RefreshCardCommandHandle(bool add)
    {
        if (add)
        {
            foreach (var value in effectList)
            {
                cardController.effectList.Add(value);
                value.enabled = add;
            }
        }
        else
        {
            foreach (var value in effectList)
            {
                cardController.effectList.Remove(value);
                value.enabled = add;
            }
        }
    }

    public virtual string Code
    {
        get
        {
            // Gives the id and level joined by a comma, so level 2 of a card with id 5 yields
            // "5,2".
            var code = "";
            code += id + "," + level;
            return code;
        }
        set
        {

        }
    }
}
