/*
 * Keeps a nine-slot shop stock, filled with random pet entries or with skill or equipment entries,
 * and raises onChange after restocking or selling. The code property turns the stock into JSON,
 * one ShopVO.Parse string per slot, and rebuilds it from that JSON. ShopData is a separate
 * per-entry codec: its code writes key:value pairs joined by &Shop& and reads them back into a
 * PetModel, Skill or Equip.
 */
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;

public class ShopManager : Singleton<ShopManager>
{
    public ShopVO[] currentShopItem;

    /// <summary>
    /// Only flags the entry as sold; it stays in currentShopItem until the next restock.
    /// </summary>
    public void SellShopItem(ShopVO value)
    {
        value.sell = true;
        onChange.Invoke();
    }

    /// <summary>
    /// Allocates the nine slots on first use, then replaces every slot with entries of the one
    /// requested kind and raises onChange once.
    /// </summary>
    public void UpdateShopItem(ShopType type)
    {
        if (currentShopItem == null)
        {
            currentShopItem = new ShopVO[9];
        }
        for (int i = 0; i < 9; i++)
        {
            if (type == ShopType.PET)
            {
                currentShopItem[i] = CreatePetShopVO();
            }
            else
            {
                currentShopItem[i] = CreateSkillShopVO();
            }
        }
        onChange.Invoke();
    }

    /// <summary>
    /// Needs currentShopItem filled, for example by UpdateShopItem; each ShopVO becomes a string
    /// through ShopVO.Parse.
    /// </summary>
    public string code
    {
        get
        {
            ShopsVO sHopsVO = new ShopsVO();
            sHopsVO.list = new string[currentShopItem.Length];
            for (int i = 0; i < currentShopItem.Length; i++)
            {
                sHopsVO.list[i] = ShopVO.Parse(currentShopItem[i]);
            }
            return JsonUtility.ToJson(sHopsVO);
        }
        // Empty input, or JSON without a list, leaves the stock unchanged. Otherwise exactly nine
        // entries are read, so the list must hold at least nine. onChange is not raised.
        set
        {
            if (value == "")
            {
                return;
            }
            var m = JsonUtility.FromJson<ShopsVO>(value);
            if (m.list == null)
            {
                return;
            }
            currentShopItem = new ShopVO[9];
            for (int i = 0; i < currentShopItem.Length; i++)
            {
                currentShopItem[i] = ShopVO.Parse(m.list[i]);
            }
        }
    }

    /// <summary>
    /// Tiers are tried in order: a true first R call takes pet1s at 2 gold, a true second takes
    /// pet2s at 5, else pet3s at 15. The pet's level is the player's level.
    /// </summary>
    public ShopVO CreatePetShopVO()
    {
        ShopVO shopVO = new ShopVO();
        if (Extension.R(0.5f))
        {
            shopVO.id = PetManager.pet1s[UnityEngine.Random.Range(0, PetManager.pet1s.Count)];
            shopVO.gold = 2;
        }
        else if (Extension.R(0.5f))
        {
            shopVO.id = PetManager.pet2s[UnityEngine.Random.Range(0, PetManager.pet2s.Count)];
            shopVO.gold = 5;
        }
        else
        {
            shopVO.id = PetManager.pet3s[UnityEngine.Random.Range(0, PetManager.pet3s.Count)];
            shopVO.gold = 15;
        }
        var m = new PetVO();
        m.id = shopVO.id;
        m.level = PlayerManager.Instance.player.level;
        shopVO.code = JsonUtility.ToJson(m);
        shopVO.type = "pet";
        return shopVO;
    }

    /// <summary>
    /// A true first R call builds equipment: qualification 1, 2 or 3 at 100, 400 or 800 gold, slot
    /// 1 to 3. Otherwise it makes a skill card at level 1 to 4; card1 costs 40 per level (level 3
    /// gives 120), card2 and card3 cost 100 per level.
    /// </summary>
    public ShopVO CreateSkillShopVO()
    {
        ShopVO shopVO = new ShopVO();
        if (Extension.R(0))
        {
            int qualification;
            if (Extension.R(0.7f))
            {
                qualification = 1;
                shopVO.gold = 100;
            }
            else if (Extension.R(0.9f))
            {
                qualification = 2;
                shopVO.gold = 400;
            }
            else
            {
                qualification = 3;
                shopVO.gold = 800;
            }
            var m = EquipUtils.MakeEquip(EquipUtils.MakeEquip(qualification, UnityEngine.Random.Range(1, 4), PlayerManager.Instance.player.level));
            shopVO.code = m.code;
            shopVO.type = "equip";
        }
        else
        {
            if (Extension.R(0.5f))
            {
                shopVO.id = SkillManager.card1List[UnityEngine.Random.Range(0, SkillManager.card1List.Count)];
                shopVO.level = UnityEngine.Random.Range(1, 5);
                shopVO.gold = 40 * shopVO.level;
            }
            else if (Extension.R(0.5f))
            {
                shopVO.id = SkillManager.card2List[UnityEngine.Random.Range(0, SkillManager.card2List.Count)];
                shopVO.level = UnityEngine.Random.Range(1, 5);
                shopVO.gold = 100 * shopVO.level;
            }
            else
            {
                shopVO.id = SkillManager.card3List[UnityEngine.Random.Range(0, SkillManager.card3List.Count)];
                shopVO.level = UnityEngine.Random.Range(1, 5);
                shopVO.gold = 100 * shopVO.level;
            }
            shopVO.code = SkillVO.Parse(SkillManager.GetSkill(shopVO.id, shopVO.level));
            shopVO.type = "skill";
        }


        return shopVO;
    }

    public ShopManagerEvent onChange { get; set; } = new ShopManagerEvent();
    public class ShopManagerEvent : UnityEvent { }
}

public class ShopData
{
    public object data;

    public int level = 1;
    public BigInteger gold;
    public bool isSell;
    public string id = "";
    public string type = "";

    public ShopItem itme;
    
    /// <summary>
    /// A level-3 pet with id P1, unsold, at 5 gold gives
    /// type:pet&amp;Shop&amp;id:P1&amp;Shop&amp;level:3&amp;Shop&amp;isSell:0&amp;Shop&amp;gold:5.
    /// Equipment writes its code in place of id and level, and other data gives an empty string.
    /// </summary>
    public string code
    {
        get
        {
            string text = "";

            if (data is PetModel)
            {
                var m = data as PetModel;
                text += "type:pet&Shop&";
                text += "id:" + m.id + "&Shop&";
                text += "level:" + m.level + "&Shop&";
                text += "isSell:" + (isSell ? 1 : 0) + "&Shop&";
                text += "gold:" + gold.ToString();
            }
            if (data is Skill)
            {
                var m = data as Skill;
                text += "type:skill&Shop&";
                text += "id:" + m.id + "&Shop&";
                text += "level:" + m.level + "&Shop&";
                text += "isSell:" + (isSell ? 1 : 0) + "&Shop&";
                text += "gold:" + gold.ToString();
            }
            if (data is Equip)
            {
                var m = data as Equip;
                text += "type:equip&Shop&";
                text += "code:" + m.code + "&Shop&";
                text += "isSell:" + (isSell ? 1 : 0) + "&Shop&";
                text += "gold:" + gold.ToString();
            }
                return text;
        }
            

        // &Shop& has no regex metacharacters, so it matches literally. Each piece must contain a
        // colon, because strings[1] is always read, and unknown keys are skipped. data is rebuilt
        // after the loop, so key order is free; an unknown type leaves data unchanged.
        set
        {
            var text = "";
            var array = System.Text.RegularExpressions.Regex.Split(value, "&Shop&", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            foreach (string s in array)
            {
                var strings = s.Split(new char[] { ':' }, 2);
                var key = strings[0];
                var v = strings[1];
                switch (key)
                {
                    case "type":
                        type = v;
                        break;
                    case "id":
                        id = v;
                        break;
                    case "level":
                        level = int.Parse(v);
                        break;
                    case "code":
                        // Equipment keeps its code whole, including any ':' it contains.
                        text = v;
                        break;
                    case "gold":
                        gold = BigInteger.Parse(v);
                        break;
                    case "isSell":
                        isSell = v == "1";
                        break;
                    default:
                        break;
                }
            }
            if (type == "pet")
            {
                var petModel = PetManager.CreatePetModel(id);
                petModel.level = level;
                data = petModel;
            }
            if (type == "skill")
            {
                data = SkillManager.GetSkill(id, level);
            }
            if (type == "equip")
            {
                data = EquipUtils.MakeEquip(text);
            }

        }
    }
}
