/*
 * Keeps a static card catalog in cards, splits it into five grade pools, picks a pool by value and
 * builds card instances from an id by reflection. InitPlayerCard reads cards and the player's card
 * list and appends to the pools without clearing them, so cards must be filled first and a second
 * call adds duplicates. GetCards then serves those pools with a fallback to lower grades. Each
 * Card_ subclass sets its name, text, repeat flag or command in PropertyHandle, and the two skill
 * cards take their name and text from the skill they hold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class CardManager : MonoSingleton<CardManager> {

    public static List<Card> cards = new List<Card>();

    public static List<string> cardIdList = new List<string>();
    public static List<Card> card1s = new List<Card>();
    public static List<Card> card2s = new List<Card>();
    public static List<Card> card3s = new List<Card>();
    public static List<Card> card4s = new List<Card>();
    public static List<Card> card5s = new List<Card>();

    void Start(){

    }

    /// <summary>
    /// Returns the shared pool list itself, not a copy. An empty pool falls back one grade at a
    /// time: value 4 with card4s and card3s empty but card2s filled returns card2s. The result is
    /// null once the search reaches an empty card1s, or for any value outside 1 to 5.
    /// </summary>
    public static List<Card> GetCards(int value){
        if(value == 1){
            if(card1s.Count == 0){
                return null;
            }
            return card1s;
        }else if(value == 2){
            if(card2s.Count == 0){
                return GetCards(1);
            }
            return card2s;
        }else if(value == 3){
            if(card3s.Count == 0){
                return GetCards(2);
            }
            return card3s;
        }else if(value == 4){
            if(card4s.Count == 0){
                return GetCards(3);
            }
            return card4s;
        }else if(value == 5){
            if(card5s.Count == 0){
                return GetCards(4);
            }
            return card5s;
        }
        return null;
    }

    public static void InitPlayerCard(){
        // True when the player holds a card with the same id at a level other than the given one
        // and with repeat unset; a held copy at the same level, or one marked repeat, never
        // excludes the card.
        bool HasCard(Card card,int level){
            foreach (var item in Singleton<PlayerManager>.Instance.player.cardController.cardList){
                if(item.id == card.id && item.level != level && !item.repeat){
                    return true;
                }
            }
            return false;
        }
        foreach (var item in cards){
            // Every grade takes only cards the player does not already hold in that sense.
            if(item.maxLevel == 5 || item.grade == 5){
                if(!HasCard(item,5)){
                    card5s.Add(item); 
                }
            }
            if(item.maxLevel == 5 || item.grade == 4){
                if(!HasCard(item,4)){
                    card4s.Add(item); 
                }
            }
            if(item.maxLevel == 5 || item.grade == 3){
                if(!HasCard(item,3)){
                    card3s.Add(item); 
                }
            }
            if(item.maxLevel == 5 || item.grade == 2){
                if(!HasCard(item,2)){
                    card2s.Add(item); 
                }
            }
            if(item.maxLevel == 5 || item.grade == 1){
                if(!HasCard(item,1)){
                    card1s.Add(item); 
                }
            }
        }
    }

    /// <summary>
    /// Only the part before the first comma picks the class, while the full id is stored: "10000,2"
    /// creates a Card_10000 whose id stays "10000,2". An id with no matching class makes
    /// GetCardType return null, and Activator.CreateInstance then throws.
    /// </summary>
    public static Card CreateCard(string id,int level = 1){
        Card card = Activator.CreateInstance(GetCardType(id.Split(',')[0])) as Card;
        card.role = Singleton<PlayerManager>.Instance.player;
        card.id = id;
        card.level = level;
        return card;
    }

    /// <summary>
    /// Type.GetType with a bare name searches only the executing assembly and the core library, and
    /// only finds classes declared without a namespace, as the Card_ classes here are.
    /// </summary>
    public static Type GetCardType(string id){
        return System.Type.GetType("Card_" + id);
    }

    /// <summary>
    /// Linear search for an exact id match; the first match wins and null means none.
    /// </summary>
    public static Card GetCard(string id){
        foreach (var item in cards){
            if(item.id == id){
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike GetCards this matches grade exactly, ignores maxLevel, has no fallback and returns a
    /// new, possibly empty, list.
    /// </summary>
    public static List<Card> GetCardList(int value){
        List<Card> list = new List<Card>();
        foreach (var item in cards){
            if(item.grade == value){
                list.Add(item);
            }
        }
        return list;
    }

    public static void DressCard(Card card){
    }
}
public class Card_3001:Card{
        protected override void PropertyHandle(){
            name = "获得装备";
            explain = "随机获得一件装备";
            // Random.Range with int arguments excludes the upper bound, so the first argument is
            // 1, 2 or 3.
            SetCardCommand(new GetEquipCardCommand(UnityEngine.Random.Range(1,4),1));
        }
    }
public class Card_3002:Card{
        protected override void PropertyHandle(){
            repeat = true;
            name = "获得宠物";
            explain = "随机获得1个两星宠物";
            SetCardCommand(new GetPetCardCommand(2,1));
        }
    }
public class Card_3003:Card{
        protected override void PropertyHandle(){
            repeat = true;
            name = "获得宠物";
            explain = "随机获得1个三星宠物";
            SetCardCommand(new GetPetCardCommand(3,1));
        }
    }
public class Card_3004:Card{
        protected override void PropertyHandle(){
            repeat = true;
            name = "获得宠物";
            explain = "随机获得2个四星宠物";
            SetCardCommand(new GetPetCardCommand(4,2));
        }
    }
public class Card_3005:Card{
        protected override void PropertyHandle(){
            repeat = true;
            name = "获得宠物";
            explain = "随机获得1个五星宠物";
            SetCardCommand(new GetPetCardCommand(5,1));
        }
    }
public class Card_9000:Card{
        public string skillId;
        protected override void PropertyHandle(){
            repeat = true;
            new LearnSkillCardCommand();
        }
    }
public class Card_10000:Card{
        private Skill m_skill;
        public Skill skill{
            get{
                return m_skill;
            }
            set{
                m_skill = value;
                // The setter reads the new skill at once, so assigning null throws. The name shows
                // the next level: a level 2 active skill gets Lv.3 and the 主动 tag, a passive one
                // 被动.
                explain = skill.valueTips;
                name = $"{skill.name} <color=#EEFF70>Lv.{skill.level + 1}</color>";
                name = name + " <color=#FD5000>(" + (skill is IActiveSkill ? "主动":"被动") + ")</color>";
            }
        }
        protected override void PropertyHandle(){
            repeat = true;
            // A skill is drawn from the command only when none is set, so an assigned skill is
            // kept; if the command yields none, skill stays null and Code, which reads skill.id,
            // would throw. levelOriginal is 1, 2 or 3.
            if(skill == null){
                LearnSkillCardCommand command = new LearnSkillCardCommand();
                SetCardCommand(command);
                if(command.skill != null){
                    skill = command.skill;
                    skill.levelOriginal = UnityEngine.Random.Range(1,4);
                }
            }
        }
        
        public override string Code{
            get{
                string code = "";
                code += skill.id + "," + skill.level;
                return code;
            }
        }
    }
public class Card_11000:Card{
        private Skill m_skill;
        public Skill skill{
            get{
                return m_skill;
            }
            set{
                m_skill = value;
                explain = skill.valueTips;
                name = skill.name;
            }
        }
        protected override void PropertyHandle(){
            repeat = true;
            if(skill == null){
                // The card's own level is passed to the command, and levelOriginal is fixed at 1
                // instead of being rolled as in Card_10000.
                ArtifactSkillCardCommand command = new ArtifactSkillCardCommand(level);
                SetCardCommand(command);
                if(command.skill != null){
                    skill = command.skill;
                    skill.levelOriginal = 1;
                }
            }
        }
        
        public override string Code{
            get{
                string code = "";
                code += skill.id + "," + skill.level;
                return code;
            }
        }
    }
