/*
 * Loads treasure definitions from the Config/TreasureConfig XML resource into a static list and
 * uses them with AccountManager's unlock state to measure progress and pick rewards. Each Treasure
 * element yields ability, card and pet id arrays, while the artifact array is replaced by every
 * artifact in SkillManager.artifactDictionary whose chest value is 1. GetBuyData filters a
 * treasure's ids to those still obtainable and picks up to three. GetCountMax and GetCountCurrent
 * sum chest levels against unlocked levels. The remaining methods pick pets, equip grades and
 * mission skills through branches gated by R on chance values.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using UnityEngine.Events;

public class TreasureManager : Singleton<TreasureManager>
{
    /// <summary>
    /// Static, so constructing another TreasureManager appends every treasure again; GetData
    /// returns the first match.
    /// </summary>
    public static List<TreasureManager.TreasureData> treasureData = new List<TreasureManager.TreasureData>();
    /// <summary>
    /// Set by the parameterless GetCommonMissionSkill to 1, 2 or 3 on each call.
    /// </summary>
    public int commonSkillCount;

    /// <summary>
    /// Fired after commonSkillCount is set and before the skills are drawn, so listeners see the
    /// new count.
    /// </summary>
    public TreasureManager.TreasureManagerEvent onGetCommonMissionSkill { get; set; } = new TreasureManager.TreasureManagerEvent();

    public TreasureManager()
    {
        TextAsset textAsset = Resources.Load("Config/TreasureConfig") as TextAsset;

        // Strips newlines, spaces, tabs and carriage returns, so a list written as a, b on two
        // lines splits into a and b.
        string fix(string s)
        {
            s = s.Replace("\n", "");
            s = s.Replace(" ", "");
            s = s.Replace("\t", "");
            s = s.Replace("\r", "");
            return s;
        }


        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(textAsset.text);
        // Expects a root Code element whose Treasure children each have Ability, Artifact, Card
        // and Pet child nodes. A missing child makes SelectSingleNode return null, and reading
        // InnerText then throws.
        foreach (XmlElement selectNode in xmlDocument.SelectSingleNode("Code").SelectNodes("Treasure"))
        {
            TreasureManager.TreasureData treasureData1 = new TreasureManager.TreasureData();
            treasureData1.id = selectNode.GetAttribute("id");
            treasureData1.name = selectNode.GetAttribute("name");
            // Empty text keeps the default empty array instead of splitting into one empty id.
            if (selectNode.SelectSingleNode("Ability").InnerText != "")
                treasureData1.ability = fix(selectNode.SelectSingleNode("Ability").InnerText).Split(',');
            if (selectNode.SelectSingleNode("Artifact").InnerText != "")
                treasureData1.artifact = fix(selectNode.SelectSingleNode("Artifact").InnerText).Split(',');
            if (selectNode.SelectSingleNode("Card").InnerText != "")
                treasureData1.card = fix(selectNode.SelectSingleNode("Card").InnerText).Split(',');
            if (selectNode.SelectSingleNode("Pet").InnerText != "")
                treasureData1.pet = fix(selectNode.SelectSingleNode("Pet").InnerText).Split(',');
            // Rescans the whole artifact dictionary for each treasure, so every treasure gets the
            // same list.
            List<string> stringList = new List<string>();
            foreach (KeyValuePair<string, SkillData> artifact in SkillManager.artifactDictionary)
            {
                if (artifact.Value.chest == 1)
                    stringList.Add(artifact.Value.id);
            }
            // Overwrites whatever the Artifact node provided.
            treasureData1.artifact = stringList.ToArray();
            // eyes is never read from the XML, so it stays the empty default after loading.
            TreasureManager.treasureData.Add(treasureData1);
        }
    }

    public TreasureManager.TreasureData GetData(string id)
    {
        foreach (TreasureManager.TreasureData treasureData in TreasureManager.treasureData)
        {
            if (treasureData.id == id)
                return treasureData;
        }
        // Returns null for an unknown id.
        return null;
    }

    public List<string> GetBuyData(string value)
    {
        // The id must exist, because data is used below without a null check.
        TreasureManager.TreasureData data = this.GetData(value);
        List<string> stringList1 = new List<string>();
        foreach (string id in data.ability)
        {
            if (this.CanGetSkillId(id))
                stringList1.Add(id);
        }
        foreach (string id in data.artifact)
        {
            if (this.CanGetSkillId(id))
                stringList1.Add(id);
        }
        foreach (string id in data.card)
        {
            if (this.CanGetSkillId(id))
                stringList1.Add(id);
        }
        foreach (string id in data.eyes)
        {
            if (this.CanGetSkillId(id))
                stringList1.Add(id);
        }
        foreach (string str in data.pet)
        {
            if (this.CanGetPetId(str))
                stringList1.Add("PET" + str);
        }
        // At most three picks, fewer when fewer candidates remain, e.g. two candidates give two
        // picks.
        int num = 3;
        if (num > stringList1.Count)
            num = stringList1.Count;
        List<string> stringList2 = new List<string>();
        for (int index = 0; index < num; ++index)
            stringList2.Add(stringList1[UnityEngine.Random.Range(0, stringList1.Count)]);
        return stringList2;
    }

    public int GetCountMax(TreasureManager.TreasureData data)
    {
        // Each skill adds its chestLevel and each pet adds one, e.g. two skills with chestLevel 3
        // plus one pet give 7.
        int num = 0;
        foreach (string id in data.ability)
            num += this.GetSkillMaxCount(id);
        foreach (string id in data.artifact)
            num += this.GetSkillMaxCount(id);
        foreach (string id in data.card)
            num += this.GetSkillMaxCount(id);
        foreach (string id in data.eyes)
            num += this.GetSkillMaxCount(id);
        foreach (string str in data.pet)
            ++num;
        return num;
    }

    public int GetCountCurrent(TreasureManager.TreasureData data)
    {
        // Counterpart of GetCountMax: it adds unlocked skill levels and one per unlocked pet, so
        // the two totals give progress.
        int num = 0;
        foreach (string id in data.ability)
            num += this.GetSkillCount(id);
        foreach (string id in data.artifact)
            num += this.GetSkillCount(id);
        foreach (string id in data.card)
            num += this.GetSkillCount(id);
        foreach (string id in data.eyes)
            num += this.GetSkillCount(id);
        foreach (string str in data.pet)
            num += this.GetLockPet(str) ? 1 : 0;
        return num;
    }

    private bool GetLockPet(string id)
    {
        return Singleton<AccountManager>.Instance.HasUnlockPet(id);
    }

    private int GetSkillCount(string id)
    {
        return Singleton<AccountManager>.Instance.GetUnlockSkillLevel(id);
    }

    private int GetSkillMaxCount(string id)
    {
        // Every skill id must be a key in SkillManager.skillDictionary, or the indexer throws.
        return SkillManager.skillDictionary[id].chestLevel;
    }

    /// <summary>
    /// Still obtainable while not unlocked or below its chest level, the count GetCountMax adds up.
    /// </summary>
    public bool CanGetSkillId(string id)
    {
        // A locked skill is obtainable without consulting chestLevel.
        if (!Singleton<AccountManager>.Instance.HasUnlockSkill(id))
            return true;
        return Singleton<AccountManager>.Instance.GetUnlockSkillLevel(id) < this.GetSkillMaxCount(id);
    }

    public bool CanGetPetId(string id)
    {
        // A pet is obtainable only while locked, which matches the one-per-pet count.
        return !Singleton<AccountManager>.Instance.HasUnlockPet(id);
    }

    public string GetPetForMonster()
    {
        // Picks from pet1s when R on monsterDropChancePet1's value is true, otherwise from pet2s.
        // The chosen pool must not be empty.
        if (Singleton<PlayerManager>.Instance.player.property.monsterDropChancePet1.value.R())
            return PetManager.pet1s[UnityEngine.Random.Range(0, PetManager.pet1s.Count)];
        return PetManager.pet2s[UnityEngine.Random.Range(0, PetManager.pet2s.Count)];
    }

    public string GetPetForBoss()
    {
        // Same choice as GetPetForMonster, but gated by bossDropChancePet1.
        if (Singleton<PlayerManager>.Instance.player.property.bossDropChancePet1.value.R())
            return PetManager.pet1s[UnityEngine.Random.Range(0, PetManager.pet1s.Count)];
        return PetManager.pet2s[UnityEngine.Random.Range(0, PetManager.pet2s.Count)];
    }

    public string GetPet5()
    {
        // Tiers are checked from ssr down to r, and each check runs only when the one before it is
        // false; pet_n is the fallback.
        if (Constant.petDropChance_ssr.R())
            return PetManager.pet_ssr[UnityEngine.Random.Range(0, PetManager.pet_ssr.Count)];
        if (Constant.petDropChance_sr.R())
            return PetManager.pet_sr[UnityEngine.Random.Range(0, PetManager.pet_sr.Count)];
        if (Constant.petDropChance_r.R())
            return PetManager.pet_r[UnityEngine.Random.Range(0, PetManager.pet_r.Count)];
        return PetManager.pet_n[UnityEngine.Random.Range(0, PetManager.pet_n.Count)];
    }

    public int GetEquipForMonster()
    {
        // Returns grades 5 down to 2 by checking the highest first, and grade 1 when all four
        // checks are false.
        if (Constant.monsterDropChance_Equip5.R())
            return 5;
        if (Constant.monsterDropChance_Equip4.R())
            return 4;
        if (Constant.monsterDropChance_Equip3.R())
            return 3;
        return Constant.monsterDropChance_Equip2.R() ? 2 : 1;
    }

    public int GetEquipForBoss()
    {
        // Same cascade as GetEquipForMonster, but using the boss chance constants.
        if (Constant.bossDropChance_Equip5.R())
            return 5;
        if (Constant.bossDropChance_Equip4.R())
            return 4;
        if (Constant.bossDropChance_Equip3.R())
            return 3;
        return Constant.bossDropChance_Equip2.R() ? 2 : 1;
    }

    public List<Skill> GetCommonMissionSkill()
    {
        // Reset on every call, then raised once for each true check, so it ends at 1, 2 or 3.
        this.commonSkillCount = 1;
        if (0.2f.R())
            ++this.commonSkillCount;
        if (0.05f.R())
            ++this.commonSkillCount;
        this.onGetCommonMissionSkill.Invoke();
        List<Skill> skillList = new List<Skill>();
        for (int index = 0; index < this.commonSkillCount; ++index)
            skillList.Add(SkillManager.GetRandomSkill1());
        return skillList;
    }

    public List<Skill> GetCommonMissionSkill(int value)
    {
        // Draws exactly value skills, leaves commonSkillCount alone and fires no event; a value of
        // zero or less gives an empty list.
        List<Skill> skillList = new List<Skill>();
        for (int index = 0; index < value; ++index)
            skillList.Add(SkillManager.GetRandomSkill1());
        return skillList;
    }

    public class TreasureManagerEvent : UnityEvent
    {
    }

    /// <summary>
    /// Every array defaults to empty, so loops over a category that was never filled run zero
    /// times.
    /// </summary>
    public class TreasureData
    {
        public string[] ability = new string[0];
        public string[] artifact = new string[0];
        public string[] eyes = new string[0];
        public string[] card = new string[0];
        public string[] pet = new string[0];
        public string id;
        public string name;
    }
}
