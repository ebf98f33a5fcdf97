/*
 * Reads the pet XML config into static id lists grouped by grade, by drop rarity and by chest
 * value, and builds pet models, display prefabs and cost values from them. Init rebuilds every
 * static list from scratch and keeps the element list, so CreatePetModel can scan it by id; the
 * constructor just calls Init. The grade and rarity lookups read those lists, so Init must run
 * first. Init also appends chest-0 ids to the account manager's unlock list, which it does not
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
public class PetManager 
{
    public static List<string> petIdList = new List<string>();

    public static List<string> pet1s = new List<string>();
    public static List<string> pet2s = new List<string>();
    public static List<string> pet3s = new List<string>();
    public static List<string> pet4s = new List<string>();
    public static List<string> pet5s = new List<string>();
    public static List<string> pet_n = new List<string>();
    public static List<string> pet_r = new List<string>();
    public static List<string> pet_sr = new List<string>();
    public static List<string> pet_ssr = new List<string>();

    public static List<string> petChest1 = new List<string>();
    /// <summary>
    /// Set by Init and scanned by CreatePetModel; it is null before the first Init.
    /// </summary>
    static XmlNodeList petNodeList;
    public PetManager() {
        Init();
    }

    public static void Init()
    {
        // Fresh lists replace the old ones, so repeated Init calls do not duplicate ids here, but
        // references handed out earlier keep the old contents.
        petIdList = new List<string>();
        pet1s = new List<string>();
        pet2s = new List<string>();
        pet3s = new List<string>();
        pet4s = new List<string>();
        pet5s = new List<string>();
        pet_n = new List<string>();
        pet_r = new List<string>();
        pet_sr = new List<string>();
        pet_ssr = new List<string>();

        petChest1 = new List<string>();

        //根据配置表加载
        TextAsset text = Resources.Load("Config/Pet") as TextAsset;
        XmlDocument xml = new XmlDocument();
        xml.LoadXml(text.text);
        petNodeList = xml.SelectSingleNode("Code").ChildNodes;
        foreach (XmlNode node in petNodeList)  //遍历节点下的每个子节点
        {
            if (node is XmlComment) continue;
            XmlElement element = node as XmlElement;
            string id = element.GetAttribute("id");
            petIdList.Add(id);
            // grade is required: an empty or non-numeric value makes int.Parse throw. A grade
            // outside 1 to 5 leaves the id only in petIdList.
            int grade = int.Parse(element.GetAttribute("grade"));
            switch (grade)
            {
                case 1:
                    pet1s.Add(id);
                    break;
                case 2:
                    pet2s.Add(id);
                    break;
                case 3:
                    pet3s.Add(id);
                    break;
                case 4:
                    pet4s.Add(id);
                    break;
                case 5:
                    pet5s.Add(id);
                    break;
            }
            //新手解锁
            if (int.Parse(element.GetAttribute("chest")) == 0)
            {
                // This list lives on the account manager and is only appended to, so each Init
                // adds these ids again.
                Singleton<AccountManager>.Instance.unlockPetList.Add(id);
            }

            if (int.Parse(element.GetAttribute("chest")) == 1)
            {
                petChest1.Add(id);
            }

            //无尽关卡掉落
            String rare = element.GetAttribute("rare");
            // rare is optional: an empty value skips rarity grouping. Values 1 to 4 map to pet_n,
            // pet_r, pet_sr and pet_ssr, and other numbers map to none.
            if (rare != "")
            {
                switch (int.Parse(rare))
                {
                    case 1:
                        pet_n.Add(id);
                        break;
                    case 2:
                        pet_r.Add(id);
                        break;
                    case 3:
                        pet_sr.Add(id);
                        break;
                    case 4:
                        pet_ssr.Add(id);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Scans the loaded elements in order and builds a new PetModel for the first id match, or
    /// returns null if none matches.
    /// </summary>
    public static PetModel CreatePetModel(string id)
    {
        foreach (XmlNode node in petNodeList)  //遍历节点下的每个子节点
        {
            if (node is XmlComment) continue;
            XmlElement element = node as XmlElement;
            string id_node = element.GetAttribute("id");
            if (id == id_node)
            {
                return new PetModel(element);
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the live shared list, so a caller that changes it changes Init's data; values
    /// outside 1 to 5 give null.
    /// </summary>
    public static List<string> GetPetList(int value)
    {
        switch (value)
        {
            case 1:
                return pet1s;
            case 2:
                return pet2s;
            case 3:
                return pet3s;
            case 4:
                return pet4s;
            case 5:
                return pet5s;
            default:
                return null;
        }
    }

    /// <summary>
    /// Instantiates the frame prefab at unit scale and hands the pet to its PetShowImage component.
    /// </summary>
    public static PetShowImage CreatePetImage(Pet pet)
    {
        GameObject go = GameObject.Instantiate(Resources.Load(Constant.PetImageFrame)) as GameObject;
        go.transform.localScale = new Vector3(1,1,1);
        PetShowImage petImage = go.GetComponent<PetShowImage>();
        petImage.pet = pet;
        return petImage;
    }

    public static PetShowImage CreatePetImage(PetModel petModel)
    {
        GameObject go = GameObject.Instantiate(Resources.Load(Constant.PetImageFrame)) as GameObject;
        go.transform.localScale = new Vector3(1, 1, 1);
        PetShowImage petImage = go.GetComponent<PetShowImage>();

        // The model is rebuilt from config by id rather than reusing the one passed in, so it is
        // null if that id is not in the loaded config.
        petImage.petModel = CreatePetModel(petModel.id);
        return petImage;
    }

    public static Pet Compose(Pet pet1, Pet pet2)
    {
        int level = pet1.level;
        int level2 = pet2.level;
        return null;
    }
    
    /// <summary>
    /// Maps grade 1 to 5 onto the matching Constant decompose value; any other grade yields 0.
    /// </summary>
    public static int GetPetStuff(Pet pet) {
        switch (pet.grade)
        {
            case 1:
               return Constant.petDecompose1;
            case 2:
                return Constant.petDecompose2;
            case 3:
                return Constant.petDecompose3;
            case 4:
                return Constant.petDecompose4;
            case 5:
                return Constant.petDecompose5;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Only 4 and 5 carry a cost, 3000 and 6000; every other value gives 0.
    /// </summary>
    public static int GetPetGold(int value)
    {
        switch (value)
        {
            case 4:
                return 3000;
            case 5:
                return 6000;
            default:
                return 0;
        }
    }


    /// <summary>
    /// Checks the grade lists in order 1 to 5 and returns the first one that holds the id. An id
    /// found in none of them, including an unknown id, also yields 1.
    /// </summary>
    public static int GetPetGrade(string id)
    {
        foreach (string petid in pet1s)
        {
            if (petid == id)
            {
                return 1;
            }
        }
        foreach (string petid in pet2s)
        {
            if (petid == id)
            {
                return 2;
            }
        }
        foreach (string petid in pet3s)
        {
            if (petid == id)
            {
                return 3;
            }
        }
        foreach (string petid in pet4s)
        {
            if (petid == id)
            {
                return 4;
            }
        }
        foreach (string petid in pet5s)
        {
            if (petid == id)
            {
                return 5;
            }
        }
        return 1;
    }


    /// <summary>
    /// Builds the sprite path from the id twice, so id "7" loads "Stage/Role/Pet/7/down/7_0";
    /// Resources.Load returns null when no sprite is at that path.
    /// </summary>
    public static Sprite GetPetHead(string id)
    {
        return Resources.Load<Sprite>("Stage/Role/Pet/"+id+"/down/"+id+"_0");
    }

}
