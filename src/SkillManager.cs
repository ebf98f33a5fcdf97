/*
 * Builds static lookup tables of skills by merging two XML configs with every concrete Skill
 * subclass found by reflection, then turns ids into live Skill objects, names, sprites, random
 * draws, combination formulas and reward strings. Init must finish before most lookups, because
 * GetSkill reads skillDictionary. InitFormula runs last inside Init, since each formula's result
 * is built through GetSkill. SkillData wraps one id and creates its Skill instance the moment the
 * id is set, while SkillFormula holds the ingredient ids of one combination and tests skill lists
 * against them. SpoilsManager listens for monster and boss deaths, rolls for equipment or pet
 * drops, spawns them at the monster and raises onMissionSpoils; StatsManager holds run counters
 * and a change event.
 */
using Assets.Scripts.Utils;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using System.Numerics;
using DG.Tweening;
using System.Xml;
using UnityEngine.Advertisements;
using System.Runtime.InteropServices;

[ExecuteInEditMode]
public class SkillManager {
    /// <summary>
    /// Combined table of every id found by the reflection scan in Init, keyed by the class name
    /// with Skill_ removed. GetSkill and GetSkillTip index it directly, so an id missing here
    /// throws KeyNotFoundException there.
    /// </summary>
    public static Dictionary<string, SkillData> skillDictionary;

    /// <summary>
    /// Filled first from the artifact config, then topped up with any S-containing class the config
    /// lacks. The numbered tables hold the same SkillData objects split by skill.grade, and a grade
    /// outside 1 to 5 lands in none of them.
    /// </summary>
    public static Dictionary<string, SkillData> artifactDictionary;
    public static Dictionary<string, SkillData> artifact1Dictionary;
    public static Dictionary<string, SkillData> artifact2Dictionary;
    public static Dictionary<string, SkillData> artifact3Dictionary;
    public static Dictionary<string, SkillData> artifact4Dictionary;
    public static Dictionary<string, SkillData> artifact5Dictionary;
    public static Dictionary<string, SkillData> abilityDictionary;
    /// <summary>
    /// Same scheme as the artifact tables, for ids containing C, filled from the card config.
    /// </summary>
    public static Dictionary<string, SkillData> cardDictionary;
    public static Dictionary<string, SkillData> card1Dictionary;
    public static Dictionary<string, SkillData> card2Dictionary;
    public static Dictionary<string, SkillData> card3Dictionary;
    public static Dictionary<string, SkillData> card4Dictionary;
    public static Dictionary<string, SkillData> card5Dictionary;

    /// <summary>
    /// These tables get a fresh SkillData per id in Init with no config data behind it; Add throws
    /// if one id reaches the same table twice.
    /// </summary>
    public static Dictionary<string, SkillData> eyesDictionary;
    public static Dictionary<string, SkillData> petDictionary;
    public static Dictionary<string, SkillData> heroDictionary;
    public static Dictionary<string, SkillData> monsterDictionary;
    public static Dictionary<string, SkillData> equipDictionary;

    /// <summary>
    /// Kept from the last InitFormula call and only read inside that method.
    /// </summary>
    private static XmlNodeList formulaNodeList;

    /// <summary>
    /// Init recreates the kind-level lists such as artifactList, cardList and abilityList, but not
    /// the per-grade lists, skillIdList or skillDataList, which keep their entries across calls.
    /// </summary>
    public static List<string> artifactList = new List<string>();
    public static List<string> artifact1List = new List<string>();
    public static List<string> artifact2List = new List<string>();
    public static List<string> artifact3List = new List<string>();
    public static List<string> artifact4List = new List<string>();
    public static List<string> artifact5List = new List<string>();
    public static List<string> cardList = new List<string>();
    public static List<string> card1List = new List<string>();
    public static List<string> card2List = new List<string>();
    public static List<string> card3List = new List<string>();
    public static List<string> card4List = new List<string>();
    public static List<string> card5List = new List<string>();
    public static List<string> abilityList = new List<string>();
    public static List<string> eyesList = new List<string>();
    public static List<string> petList = new List<string>();
    public static List<string> heroList = new List<string>();
    public static List<string> monsterList = new List<string>();
    public static List<string> equipList = new List<string>();    
    /// <summary>
    /// A count of zero is what the constructor and GetSkillTip take to mean Init has not run yet.
    /// </summary>
    public static List<string> skillIdList = new List<string>();
    public static List<SkillData> skillDataList = new List<SkillData>();
    /// <summary>
    /// Preloads missile and effect prefabs through ObjectProp before any skill is used. The tables
    /// are static, so only a construction that finds skillIdList empty runs Init.
    /// </summary>
    public SkillManager() {
        ObjectProp.LoadObject("Stage/Missile/Ball/Skill3001BallPreb");
        ObjectProp.LoadObject("Stage/Missile/Ball/Skill3002BallPreb");
        ObjectProp.LoadObject("Stage/Missile/Ball/Skill2002BallPreb");
        ObjectProp.LoadObject("Stage/Missile/Ball/Skill3003BallPreb");
        
        ObjectProp.LoadObject("Effect/Skill/Boom/BigBoom1/Explosion");

        ObjectProp.LoadObject(Effect.FireBoom1);
        ObjectProp.LoadObject("Effect/Ball/Fire/FireEffect1");
        ObjectProp.LoadObject(Effect.IceBuff1);
        ObjectProp.LoadObject(Effect.ThunderCircle1);

        if (skillIdList.Count == 0) {
            Init();
        }

    }

    /// <summary>
    /// Replaces the caller's dictionary with a new one holding one SkillData per non-comment child
    /// of the root Code element in the XML asset at url. A missing chest, only or grade attribute
    /// reads as an empty string, which Convert.ToInt32 rejects with FormatException. The element
    /// attribute needs at least six comma-separated integers in the order physical, fire, ice,
    /// thunder, dark, light, or the indexing throws IndexOutOfRangeException.
    /// </summary>
    static void InitSkill(string url, ref Dictionary<string, SkillData> dic) {
        dic = new Dictionary<string, SkillData>();
        TextAsset textAsset = (TextAsset)Resources.Load(url);
        XmlDocument clientData = new XmlDocument();
        clientData.LoadXml(textAsset.text);
        XmlNodeList nodeList;
        nodeList = clientData.SelectSingleNode("Code").ChildNodes;
        foreach (XmlNode sub in nodeList) {
            if (sub is XmlComment) {
                continue;
            }

            // Any other non-comment node, such as a text node, makes this cast throw
            // InvalidCastException.
            XmlElement xe = (XmlElement)sub;
            SkillData skillData = new SkillData();

            // Setting id first matters: the setter creates the Skill instance that the following
            // lines write into, and any later id assignment would replace it.
            skillData.id = xe.GetAttribute("id");
            skillData.chest = Convert.ToInt32(xe.GetAttribute("chest"));
            // True only when the attribute parses to exactly 1; 0, 2 or any other number gives
            // false.
            skillData.only = Convert.ToInt32(xe.GetAttribute("only"))==1;
            skillData.skill.iconId = xe.GetAttribute("icon");
            skillData.chest = Convert.ToInt32(xe.GetAttribute("chest"));
            string[] elementList = xe.GetAttribute("element").Split(',');
            skillData.skill.physical = Convert.ToInt32(elementList[0]);
            skillData.skill.fire = Convert.ToInt32(elementList[1]);
            skillData.skill.ice = Convert.ToInt32(elementList[2]);
            skillData.skill.thunder = Convert.ToInt32(elementList[3]);
            skillData.skill.dark = Convert.ToInt32(elementList[4]);
            skillData.skill.light = Convert.ToInt32(elementList[5]);
            skillData.skill.grade = Convert.ToInt32(xe.GetAttribute("grade"));
            
            // A duplicate id in one config throws ArgumentException here, which aborts the whole
            // load.
            dic.Add(skillData.id, skillData);
        }
    }

    /// <summary>
    /// Each digit 1 to 4 found anywhere in value removes that artifact grade from the pool, and
    /// grade 5 is never offered. For example, value "13" pools grades 2 and 4 after
    /// GetCanUseArtifactList filtering, then picks one id from the combined list, so a grade with
    /// more candidates is more likely. When every pool is empty, including when value holds all of
    /// 1 to 4, the fixed id S1000000 is returned.
    /// </summary>
    public static string GetRandomArtifact(string value) {
        List<string> l = new List<string>();
        if (value.Contains("1") == false) {
            l.AddRange(GetCanUseArtifactList(SkillManager.artifact1List));
        }
        if (value.Contains("2") == false) {
            l.AddRange(GetCanUseArtifactList(SkillManager.artifact2List));
        }
        if (value.Contains("3") == false) {
            l.AddRange(GetCanUseArtifactList(SkillManager.artifact3List));
        }
        if (value.Contains("4") == false) {
            l.AddRange(GetCanUseArtifactList(SkillManager.artifact4List));
        }
        if (l.Count == 0) {
            return "S1000000";
        }
        return l[UnityEngine.Random.Range(0, l.Count)];
    }

    /// <summary>
    /// An id is a candidate if the account has it unlocked and the player's artifact controller does
    /// not hold it.
    /// </summary>
    public static List<string> GetCanUseArtifactList(List<string> value) {
        List<string> outValue = new List<string>();
        foreach (string id in value) {
            if (Singleton<AccountManager>.Instance.HasUnlockSkill(id) && Singleton<PlayerManager>.Instance.skillArtifactController.GetSkillById(id) == null) {
                outValue.Add(id);
            }
        }
        return outValue;
    }

    
        /// <summary>
        /// Loads the configs first, so the reflection scan can reuse their SkillData objects and
        /// grades; InitFormula comes last because its result skills need skillDictionary filled.
        /// Every type of every assembly loaded in the current domain is scanned, so a skill class
        /// counts only if its assembly is loaded when Init runs.
        /// </summary>
        public static void Init() {
        skillDictionary = new Dictionary<string, SkillData>();
        artifactDictionary = new Dictionary<string, SkillData>();
        artifact1Dictionary = new Dictionary<string, SkillData>();
        artifact2Dictionary = new Dictionary<string, SkillData>();
        artifact3Dictionary = new Dictionary<string, SkillData>();
        artifact4Dictionary = new Dictionary<string, SkillData>();
        artifact5Dictionary = new Dictionary<string, SkillData>();
        abilityDictionary = new Dictionary<string, SkillData>();
        cardDictionary = new Dictionary<string, SkillData>();
        card1Dictionary = new Dictionary<string, SkillData>();
        card2Dictionary = new Dictionary<string, SkillData>();
        card3Dictionary = new Dictionary<string, SkillData>();
        card4Dictionary = new Dictionary<string, SkillData>();
        card5Dictionary = new Dictionary<string, SkillData>();

        eyesDictionary = new Dictionary<string, SkillData>();
        petDictionary = new Dictionary<string, SkillData>();
        heroDictionary = new Dictionary<string, SkillData>();
        monsterDictionary = new Dictionary<string, SkillData>();
        equipDictionary = new Dictionary<string, SkillData>();

        artifactList = new List<string>();
        abilityList = new List<string>();
        cardList = new List<string>();
        eyesList = new List<string>();
        petList = new List<string>();
        heroList = new List<string>();
        monsterList = new List<string>();
        equipList = new List<string>();



        // Only artifact and card entries get chest, only, icon, element values and grade from
        // config; entries of the other kinds come from the scan below alone.
        InitSkill("Config/Skill/ArtifactSkillConfig",ref artifactDictionary);
        InitSkill("Config/Skill/CardSkillConfig", ref cardDictionary);

        var assemblys = AppDomain.CurrentDomain.GetAssemblies();
        foreach (var assembly in assemblys) {
            foreach (Type type in assembly.GetTypes()) {
                // The base Skill class passes this test if it is concrete, but its name lacks
                // Skill_, so its id stays empty and it is skipped.
                if (typeof(Skill).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract) {
                    SkillData skillData = null;
                    string id = "";
                    // Replace removes every Skill_ in the name, so Skill_C12 gives C12. A name
                    // without Skill_ leaves id empty, and an empty id matches none of the branches
                    // below.
                    if (type.Name.Contains("Skill_")) {
                        id = type.Name.Replace("Skill_", "");
                    }
                     // The kind is chosen with Contains, not a prefix test, so one id can enter
                     // several branches; when it does, skillData ends as the object from the last
                     // branch that matched.
                     if (id.Contains("S")) {
                        // An artifact class with no config row still gets an entry. Its grade then
                        // comes from the new Skill instance's own default, and chest stays 0,
                        // which also unlocks it below.
                        if (artifactDictionary.ContainsKey(id) == false) {
                            SkillData a = new SkillData();
                            a.id = id;
                            artifactDictionary.Add(a.id, a);
                        }
                        skillData = artifactDictionary[id];
                        // Artifacts and cards are registered at level 1, and that is the level
                        // stored in unlockSkillList for the ones that start unlocked.
                        skillData.chestLevel = 1;
                        switch (skillData.skill.grade) {
                            case 1:
                                artifact1Dictionary.Add(skillData.id, skillData);
                                artifact1List.Add(skillData.id);
                                break;
                            case 2:
                                artifact2Dictionary.Add(skillData.id, skillData);
                                artifact2List.Add(skillData.id);
                                break;
                            case 3:
                                artifact3Dictionary.Add(skillData.id, skillData);
                                artifact3List.Add(skillData.id);
                                break;
                            case 4:
                                artifact4Dictionary.Add(skillData.id, skillData);
                                artifact4List.Add(skillData.id);
                                break;
                            case 5:
                                artifact5Dictionary.Add(skillData.id, skillData);
                                artifact5List.Add(skillData.id);
                                break;
                        }
                        artifactList.Add(skillData.id);

                        // A chest value of 0 marks an item as unlocked from the start. The
                        // ContainsKey check keeps repeated Init calls from throwing on an id
                        // already in the account's table.
                        if (skillData.chest == 0 && Singleton<AccountManager>.Instance.unlockSkillList.ContainsKey(skillData.id) == false) {
                            Singleton<AccountManager>.Instance.unlockSkillList.Add(skillData.id, skillData.chestLevel);
                        }
                    }

                    // Mirrors the artifact branch for cards, using the card tables and lists.
                    if (id.Contains("C")) {
                        if (cardDictionary.ContainsKey(id) == false) {
                            SkillData a = new SkillData();
                            a.id = id;
                            cardDictionary.Add(a.id, a);
                        }
                        skillData = cardDictionary[id];
                        skillData.chestLevel = 1;
                        switch (skillData.skill.grade) {
                            case 1:
                                card1Dictionary.Add(skillData.id, skillData);
                                card1List.Add(skillData.id);
                                break;
                            case 2:
                                card2Dictionary.Add(skillData.id, skillData);
                                card2List.Add(skillData.id);
                                break;
                            case 3:
                                card3Dictionary.Add(skillData.id, skillData);
                                card3List.Add(skillData.id);
                                break;
                            case 4:
                                card4Dictionary.Add(skillData.id, skillData);
                                card4List.Add(skillData.id);
                                break;
                            case 5:
                                card5Dictionary.Add(skillData.id, skillData);
                                card5List.Add(skillData.id);
                                break;
                        }
                        cardList.Add(skillData.id);

                        if (skillData.chest == 0 && Singleton<AccountManager>.Instance.unlockSkillList.ContainsKey(skillData.id) == false) {
                            Singleton<AccountManager>.Instance.unlockSkillList.Add(skillData.id, skillData.chestLevel);
                        }
                    }

                    // Abilities and the later kinds take chestLevel from skill.maxLevel of the
                    // instance the id setter just created.
                    if (id.Contains("A")) {
                        skillData = new SkillData();
                        skillData.id = id;
                        skillData.chestLevel = skillData.skill.maxLevel;
                        abilityDictionary.Add(skillData.id, skillData);
                        abilityList.Add(id);
                    }

                    if (id.Contains("E")) {
                        skillData = new SkillData();
                        skillData.id = id;
                        skillData.chestLevel = skillData.skill.maxLevel;
                        eyesDictionary.Add(skillData.id, skillData);
                        eyesList.Add(id);
                    }

                    if (id.Contains("P")) {
                        skillData = new SkillData();
                        skillData.id = id;
                        skillData.chestLevel = skillData.skill.maxLevel;
                        petDictionary.Add(skillData.id, skillData);
                        petList.Add(id);
                    }

                    if (id.Contains("H")) {
                        skillData = new SkillData();
                        skillData.id = id;
                        skillData.chestLevel = skillData.skill.maxLevel;
                        heroDictionary.Add(skillData.id, skillData);
                        heroList.Add(id);
                    }

                    if (id.Contains("M")) {
                        skillData = new SkillData();
                        skillData.id = id;
                        skillData.chestLevel = skillData.skill.maxLevel;
                        monsterDictionary.Add(skillData.id, skillData);
                        monsterList.Add(id);
                    }

                    if (id.Contains("T")) {
                        skillData = new SkillData();
                        skillData.id = id;
                        skillData.chestLevel = skillData.skill.maxLevel;
                        equipDictionary.Add(skillData.id, skillData);
                        equipList.Add(id);
                    }

                    // Talent skills have ids of digits, with none of the kind letters above.
                    if (id != "" && skillData == null) {
                        skillData = new SkillData();
                        skillData.id = id;
                        skillData.chestLevel = skillData.skill.maxLevel;
                    }

                    // Only ids that matched a kind, or a talent's, reach the combined tables. Each
                    // type is added once here even when several branches matched.
                    if (skillData != null) {
                        // Add throws ArgumentException if two scanned classes give the same id,
                        // for example classes of one name in different namespaces or assemblies.
                        skillDictionary.Add(skillData.id, skillData);
                        skillIdList.Add(skillData.id);
                        skillDataList.Add(skillData);
                    }
                }
            }
        }

        InitFormula();
    }

    /// <summary>
    /// Type.GetType with a bare name finds only a type outside any namespace, in the calling
    /// assembly or the core library, and returns null otherwise. Callers treat null as an id with
    /// no class.
    /// </summary>
    public static Type GetSkillType(string id) {
        return Type.GetType("Skill_" + id);
    }



    /// <summary>
    /// Restores a saved skill by building it through the id-based overload and then copying the
    /// saved state. exp is parsed as a BigInteger, which throws FormatException on text that is not
    /// an integer; isLock and index are copied unchanged.
    /// </summary>
    public static Skill GetSkill(SkillVO vo) {
        Skill skill = GetSkill(vo.id, vo.level);
        skill.exp = BigInteger.Parse(vo.exp);
        skill.isLock = vo.isLock;
        skill.index = vo.index;
        return skill;
    }
    /// <summary>
    /// An id with no matching class yields a bare Skill with none of the values below set.
    /// Otherwise each call creates a new instance and copies element values and grade from the
    /// cached entry, so skillDictionary must hold the id or the lookup throws KeyNotFoundException.
    /// </summary>
    public static Skill GetSkill(string id, int level = 1) {
        if (SkillManager.GetSkillType(id) == null) {
            return new Skill();
        }
        Skill skill = Activator.CreateInstance(SkillManager.GetSkillType(id)) as Skill;
        skill.levelOriginal = level;
        skill.physical = skillDictionary[id].skill.physical;
        skill.fire = skillDictionary[id].skill.fire;
        skill.ice = skillDictionary[id].skill.ice;
        skill.thunder = skillDictionary[id].skill.thunder;
        skill.dark = skillDictionary[id].skill.dark;
        skill.light = skillDictionary[id].skill.light;
        skill.grade = skillDictionary[id].skill.grade;
        return skill;
    }



    /// <summary>
    /// Uses the localisation key Skill_&lt;id&gt;_Name. Only when Extension.L returns an empty
    /// string for it does the name come from a static Name property on the skill class, read with a
    /// null target. An empty string is returned when there is no class or no such property.
    /// </summary>
    public static string GetSkillName(string id) {
        if(Extension.L("Skill_" + id + "_Name") == "") {
            Type TObject = SkillManager.GetSkillType(id);
            if (TObject == null) {
                return "";
            }
            if (TObject.GetProperty("Name") == null) {
                return "";
            }
            return TObject.GetProperty("Name").GetValue(null, null).ToString();
        }
        return LanguageManager.E("Skill_" + id + "_Name");
    }

    /// <summary>
    /// Adds a bracketed kind label based on the first character only, unlike Init and
    /// GetSkillSprite, which match a letter anywhere. Ids starting with H, M or a digit get no
    /// label, and an empty name returns empty with no label.
    /// </summary>
    public static string GetSkillFullName(string id) {
        string name = GetSkillName(id);
        if (name == "") {
            return "";
        }
        if (id.StartsWith("A")) {
            name += " (能力)";
        }
        if (id.StartsWith("S")) {
            name += " (神器)";
        }
        if (id.StartsWith("E")) {
            name += " (事件)";
        }
        if (id.StartsWith("C")) {
            name += " (技能)";
        }
        if (id.StartsWith("P")) {
            name += " (宠物)";
        }
        if (id.StartsWith("T")) {
            name += " (装备)";
        }
        return name;
    }

    /// <summary>
    /// Runs Init on first use. The level is written onto the single shared Skill instance held in
    /// skillDictionary before valueTips is read, so that instance keeps this level afterwards. An
    /// unknown id throws KeyNotFoundException.
    /// </summary>
    public static string GetSkillTip(string id, int level) {
        if (skillIdList.Count == 0) {
            Init();
        }
        skillDictionary[id].skill.levelOriginal = level;
        return skillDictionary[id].skill.valueTips;
    }

    /// <summary>
    /// Type.IsAssignableFrom returns false for null, so an id with no class counts as not active
    /// instead of throwing.
    /// </summary>
    public static bool IsActive(string id) {
        return typeof(IActiveSkill).IsAssignableFrom(SkillManager.GetSkillType(id));
    }



    /// <summary>
    /// The folder comes from the first letter test that matches anywhere in the id, in the order A,
    /// S, C, H, P; for example, an id holding both A and S loads from Image/Ability. Ids matching
    /// none, such as those with only E, M or T, fall back to Image/Talent. Resources.Load returns
    /// null when no sprite is at the path.
    /// </summary>
    public static Sprite GetSkillSprite(string id) {
        if (id.Contains("A")) {
            return Resources.Load<Sprite>("Image/Ability/" + id);
        }
        if (id.Contains("S")) {
            return Resources.Load<Sprite>("Image/Artifact/" + id);
        }
        if (id.Contains("C")) {
            return Resources.Load<Sprite>("Image/Card/" + id);
        }
        if (id.Contains("H")) {
            return Resources.Load<Sprite>("Image/Talent/" + id);
        }
        if (id.Contains("P")) {
            return Resources.Load<Sprite>("Image/Pet/" + id);
        }
        return Resources.Load<Sprite>("Image/Talent/" + id);
    }




    /// <summary>
    /// Maps each ingredient id to every formula that lists it, in config order. It is created with
    /// the class and InitFormula only appends to it, so each further InitFormula call adds the same
    /// formulas again under new ids.
    /// </summary>
    public static Dictionary<string, List<SkillFormula>> skillFormulaBySkillDictionary = new Dictionary<string, List<SkillFormula>>();
    public static List<SkillFormula> skillFormulaList;

    /// <summary>
    /// Rebuilds skillFormulaList from SkillFormulaConfig: each element's data attribute lists the
    /// ingredient ids and its skill attribute names the result. The result is built through
    /// GetSkill, so skillDictionary must already hold that id if its class exists.
    /// </summary>
    public static void InitFormula() {
        skillFormulaList = new List<SkillFormula>();

        TextAsset a = (TextAsset)Resources.Load("Config/Skill/SkillFormulaConfig");
        XmlDocument clientData = new XmlDocument();
        clientData.LoadXml(a.text);
        formulaNodeList = clientData.SelectSingleNode("Code").ChildNodes;
        foreach (XmlNode sub in formulaNodeList) {
            if (sub is XmlComment) {
                continue;
            }
            XmlElement xe = (XmlElement)sub;
            // Formula ids come from NumberUtils.GetGuid, not from the config, so they differ
            // between loads.
            string id = NumberUtils.GetGuid();
            SkillFormula formula = new SkillFormula();
            formula.id = id;
            // A trailing ';' or an empty data attribute yields an empty-string ingredient, which
            // is indexed like any other id.
            string[] datas = xe.GetAttribute("data").Split(';');
            
            foreach (string data in datas) {
                formula.list.Add(data);
                // An id listed twice in one formula puts that formula into its index entry twice.
                if (skillFormulaBySkillDictionary.ContainsKey(data) == false) {
                    skillFormulaBySkillDictionary.Add(data, new List<SkillFormula>() {
                        formula
                    });
                }
                else {
                    skillFormulaBySkillDictionary[data].Add(formula);

                }
            }
            Skill skill = GetSkill(xe.GetAttribute("skill"));
            formula.skill = skill;
            skillFormulaList.Add(formula);
        }
    }

    /// <summary>
    /// All or nothing: the first id the controller does not return a skill for makes the whole
    /// result null, not a shorter list.
    /// </summary>
    public static List<Skill> GetSkills(SkillController skillController, List<string> list) {
        List<Skill> result = new List<Skill>();
        foreach(string id in list) {
            Skill skill = skillController.GetSkillById(id);
            if (skill == null) {
                return null;
            }
            result.Add(skill);
        }
        return result;
    }



    /// <summary>
    /// Fewer than two skills never form a combination. Otherwise formulas are tried in config order
    /// and the first whose ingredients match the list's ids as a multiset is returned, so a later
    /// duplicate formula is never reached.
    /// </summary>
    public static SkillFormula GetSkillFormula(List<Skill> list) {
        if (list.Count <= 1) {
            return null;
        }
        foreach (SkillFormula formula in skillFormulaList) {
            if (formula.Same(list)) {
                return formula;
            } 
        }
        return null;
    }

    /// <summary>
    /// Tests grades from 5 down to 1 against the DeviceManager rates, and the first Extension.R
    /// check that passes picks a card from that grade's list at a level from GetSkillLevel. If all
    /// five fail, a zero rate1 with non-zero rate2 picks from grade 2, zero rate1 and rate2 with
    /// non-zero rate3 picks from grade 3, and every other case picks from grade 1. The chosen list
    /// must not be empty: Random.Range(0, 0) returns 0 and indexing an empty list throws.
    /// </summary>
    public static Skill GetRandomSkill1() {
        if (Extension.R(DeviceManager.rate5)) {
            return GetSkill(card5List[UnityEngine.Random.Range(0, card5List.Count)], GetSkillLevel());
        }
        if (Extension.R(DeviceManager.rate4)) {
            return GetSkill(card4List[UnityEngine.Random.Range(0, card4List.Count)], GetSkillLevel());
        }
        if (Extension.R(DeviceManager.rate3)) {
            return GetSkill(card3List[UnityEngine.Random.Range(0, card3List.Count)], GetSkillLevel());
        }
        if (Extension.R(DeviceManager.rate2)) {
            return GetSkill(card2List[UnityEngine.Random.Range(0, card2List.Count)], GetSkillLevel());
        }
        if (Extension.R(DeviceManager.rate1)) {
            return GetSkill(card1List[UnityEngine.Random.Range(0, card1List.Count)], GetSkillLevel());
        }
        if(DeviceManager.rate1 == 0 && DeviceManager.rate2 != 0) {
            return GetSkill(card2List[UnityEngine.Random.Range(0, card2List.Count)], GetSkillLevel());
        }
        if (DeviceManager.rate1 == 0 && DeviceManager.rate2 == 0 && DeviceManager.rate3 != 0) {
            return GetSkill(card3List[UnityEngine.Random.Range(0, card3List.Count)], GetSkillLevel());
        }
        return GetSkill(card1List[UnityEngine.Random.Range(0, card1List.Count)], GetSkillLevel());
    }
    /// <summary>
    /// Levels are tried from the highest down: a passing check with 0.002 gives 4, then 0.008 gives
    /// 3, then 0.05 gives 2, and 1 otherwise.
    /// </summary>
    private static int GetSkillLevel() {
        if (Extension.R(0.002f)) {
            return 4;
        }
        if (Extension.R(0.008f)) {
            return 3;
        }
        if (Extension.R(0.05f)) {
            return 2;
        }
        return 1;
    }





    /// <summary>
    /// Splits on the literal separator &amp;SkillSaveData&amp;, matched case-insensitively, and
    /// skips empty pieces. For example, x&amp;SkillSaveData&amp;y&amp;SkillSaveData&amp; splits
    /// into x, y and a trailing empty piece, which gives two entries; this is the shape
    /// GetArtifactReward writes.
    /// </summary>
    public static List<SkillSaveData> GetSkillReward(string value){
        string[] strs = Regex.Split(value, "&SkillSaveData&", RegexOptions.IgnoreCase);
        List<SkillSaveData> list = new List<SkillSaveData>();
        foreach(string s in strs) {
            if (String.IsNullOrEmpty(s) == false) {
                SkillSaveData skillSaveData = new SkillSaveData();
                skillSaveData.code = s;
                list.Add(skillSaveData);
            }
        }
        return list;
    }

    /// <summary>
    /// Builds value artifact rewards at level 1 and joins their codes. A value of 0 or less returns
    /// an empty string. Level 3 draws from grade 3 or 4 and every other level from grade 2 or 1,
    /// with Extension.R(0.5f) choosing between the pair before an id is picked within it.
    /// </summary>
    public static String GetArtifactReward(int level,int value) {
        string result = "";
        for(int i = 0; i < value; i++) {
            SkillSaveData skillSaveData = new SkillSaveData();
            int trycount = 0;
            string id = "";

            // An empty grade list throws on indexing here instead of leaving the loop.
            while (id == "") {
                if (level == 3) {
                    if (Extension.R(0.5f))
                        id = SkillManager.artifact3List[UnityEngine.Random.Range(0, SkillManager.artifact3List.Count)];
                    else
                        id = SkillManager.artifact4List[UnityEngine.Random.Range(0, SkillManager.artifact4List.Count)];
                } else {
                    if (Extension.R(0.5f))
                        id = SkillManager.artifact2List[UnityEngine.Random.Range(0, SkillManager.artifact2List.Count)];
                    else
                        id = SkillManager.artifact1List[UnityEngine.Random.Range(0, SkillManager.artifact1List.Count)];
                }
                // An id the player already owns is cleared, which sends the loop round for another
                // draw.
                if (Singleton<PlayerManager>.Instance.GetSkill(id) != null) {
                    id = "";
                    trycount++;
                }
                // After more than 20 owned hits the draw ends with "S1000000" and the count reset.
                if (trycount > 20) {
                    id = "S1000000";
                    trycount = 0;
                }
            }
            skillSaveData.id = id;
            skillSaveData.level = 1;
            // Every code is followed by the separator, the last one included; GetSkillReward drops
            // the resulting empty piece.
            result += skillSaveData.code + "&SkillSaveData&";
        }
        return result;
    }
}

/// <summary>
/// One combination: list holds the ingredient ids and skill the result built when the formula is
/// loaded. InitFormula does not set grade.
/// </summary>
public class SkillFormula {
    public string id;
    public int grade;
    public Skill skill;
    public List<string> list = new List<string>();

    /// <summary>
    /// Compares ingredient ids without regard to order: after a count check, both id lists are
    /// sorted and compared pairwise, so duplicates must match in number too. For list C2, C1
    /// against skills C1, C2, both sort to C1, C2 and the result is true; against C1, C1 it is
    /// false.
    /// </summary>
    public bool Same(List<Skill> value) {
        if (list.Count != value.Count) {
            return false;
        }
        List<string> sameCheck1 = new List<string>();
        List<string> sameCheck2 = new List<string>();
        foreach (Skill skill in value) {
            sameCheck1.Add(skill.id);
        }
        foreach (string key in list) {
            sameCheck2.Add(key);
        }
        sameCheck1.Sort();
        sameCheck2.Sort();
        for(int i = 0; i < sameCheck1.Count; i++) {
            if (sameCheck1[i] != sameCheck2[i]) {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Tests whether value contains every ingredient. Each matched skill is removed, so one skill
    /// cannot satisfy two equal ingredients, and extra skills in value are allowed. For list C1, C1
    /// against C1, C2 only one match is found and the result is false. A formula with an empty list
    /// returns false here, while Same returns true for an empty list against an empty value.
    /// </summary>
    public bool Has(List<Skill> value) {
        int count = 0;
        List<string> f = new List<string>();
        foreach (Skill skill in value) {
            f.Add(skill.id);
        }

        foreach (string key in list) {
            for(int i = 0; i < f.Count; i++) {
                if (key == f[i]) {
                    f.RemoveAt(i);
                    count++;
                    if (count >= list.Count) {
                        return true;
                    }
                    break;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Locked when the account lacks any ingredient or the result skill; the check stops at the
    /// first missing unlock.
    /// </summary>
    public bool isLock {
        get {
            foreach (string id in list) {
                if (Singleton<AccountManager>.Instance.HasUnlockSkill(id) == false) {
                    return true;
                }
            }
            if (Singleton<AccountManager>.Instance.HasUnlockSkill(skill.id) == false) {
                return true;
            }
            return false;
        }
    }
}


/// <summary>
/// Entry for one id. Assigning id rebuilds prepose, type and a fresh skill instance, so anything
/// written into skill before a later id assignment is lost.
/// </summary>
public class SkillData {
    string m_id;
    public bool only;
    public int chest;
    public int chestLevel;
    public string id {
        get {
            return m_id;
        }
        set {
            m_id = value;


            // prepose is the text before the first underscore, so S1_2 gives S1. An id without an
            // underscore leaves prepose unchanged, which is null on a new object; a null id throws
            // here.
            if (m_id.Split('_').Length > 1) {
                prepose = m_id.Split('_')[0];
            }
            // The lookup uses the whole id, including any underscore part, so S1_2 looks for a
            // class named Skill_S1_2.
            type = SkillManager.GetSkillType(id);
            if (type == null) {
                skill = new Skill();
            }
            else {
                // Each SkillData holds its own instance at level 1; GetSkill builds separate
                // instances instead of reusing this one.
                skill = Activator.CreateInstance(type) as Skill;
                skill.levelOriginal = 1;
            }
        }
    }
    public string prepose { get; private set; }

    public Type type { get; private set; }

    public Skill skill { get; private set; }
}



/// <summary>
/// Rolls loot for mission events and raises onMissionSpoils with each SpoilsData after its drops
/// are spawned. canDropEquip and canDropPet gate only ordinary monster drops, not boss drops.
/// </summary>
public class SpoilsManager : MonoSingleton<SpoilsManager> {

    public class SpoilsManagerEvent : UnityEvent<SpoilsData> { }
    public SpoilsManagerEvent onMissionSpoils { get; set; } = new SpoilsManagerEvent();
    public bool canDropEquip = true;
    public bool canDropPet = true;

    /// <summary>
    /// Gives one to three pets, each at level 1: value starts at 1, and each of two separate
    /// Extension.R(0.2f) checks adds one. Each pet's list is chosen in the order pet2s, then pet3s,
    /// else pet1s, and the chosen list must not be empty.
    /// </summary>
    public SpoilsMissionData MissionSpoils() {
        SpoilsMissionData spoils = new SpoilsMissionData();
        
        int value = 1;
        value = 1;
        if (Extension.R(0.2f))
            value++;
        if (Extension.R(0.2f))
            value ++;
        for(int i = 0; i < value; i++) {
            if (Extension.R(0.2f)) {
                spoils.pets.Add(RoleFactory.GetPet(PetManager.pet2s[UnityEngine.Random.Range(0,PetManager.pet2s.Count)], 1));
            }
            else if (Extension.R(0.5f)) {
                spoils.pets.Add(RoleFactory.GetPet(PetManager.pet3s[UnityEngine.Random.Range(0, PetManager.pet3s.Count)], 1));
            }
            else {
                spoils.pets.Add(RoleFactory.GetPet(PetManager.pet1s[UnityEngine.Random.Range(0, PetManager.pet1s.Count)], 1));
            }
        }
        return spoils;
    }

    /// <summary>
    /// MissionManager's instance must exist when Start runs, since both listeners are added through
    /// it; they are not removed anywhere in this class.
    /// </summary>
    void Start() {
        InitEvent();
    }

    void InitEvent() {
        MonoSingleton<MissionManager>.Instance.onMonsterDead.AddListener(MissionOnMonsterDeadMessage);
        MonoSingleton<MissionManager>.Instance.onBossDead.AddListener(MissionOnBossDeadMessage);
    }

    /// <summary>
    /// Gold is the mission base scaled by (1 + gainGold), plus extraGold, with each part cut to an
    /// int separately. Base 100, gainGold 0.25 and extraGold 3.7 give 125 + 3 = 128.
    /// </summary>
    public SpoilsData CreateMissionSpoils() {
        return new SpoilsData() {
            gold = (int)(Constant.missionGold * (1f + Singleton<PlayerManager>.Instance.player.property.gainGold.value)) + (int)Singleton<PlayerManager>.Instance.player.property.extraGold.value
        };
    }

    public SpoilsData CreateMissionSpoils(string code) {
        return new SpoilsData() {
            code = code
        };
    }

    //產生掉落的戰利品
    void CreateSpoils(SpoilsData data) {
        // Drops spawn at data.monster's position, so monster must be set; the four monster and
        // boss builders below all set it.
        foreach (Equip equip in data.equipList) {
            DropFactory.CreateEquip(data.monster.transform.position, equip);
        }
        foreach (string pet in data.petList) {
            DropFactory.CreatePet(data.monster.transform.position, pet);
        }

    }

    //怪物死亡事件掛鉤
    void MissionOnMonsterDeadMessage(Monster m) {
        // At most one drop per kill: the pet check runs only when equipment drops are disabled or
        // the equipment roll fails. Equipment drops when Random.value is at or below
        // monsterDropChance_Equip times (1 + gainEquip), plus testGainEquip; a base of 0.05 with
        // gainEquip 0.2 gives 0.06.
        if (canDropEquip && UnityEngine.Random.value <= Constant.monsterDropChance_Equip * (1f + Singleton<PlayerManager>.Instance.player.property.gainEquip.value) + Constant.testGainEquip) {
            DropEquip(m);
        }
        else if (canDropPet && UnityEngine.Random.value <= Singleton<PlayerManager>.Instance.player.property.monsterDropChancePet.value * (1f + Singleton<PlayerManager>.Instance.player.property.gainPet.value) + Constant.testGainPet) {
            // The pet chance has the same form: the player's monsterDropChancePet times (1 +
            // gainPet), plus testGainPet.
            DropPet(m);
        }
    }

    /// <summary>
    /// Lets other code force a drop in the same order as a rolled one: items are created first,
    /// then listeners receive the data.
    /// </summary>
    public void DropEquip(Monster m) {
        SpoilsData data = MonsterSpoilsEquip(m);
        CreateSpoils(data);
        onMissionSpoils.Invoke(data);
    }

    public void DropPet(Monster m) {
        SpoilsData data = MonsterSpoilsPet(m);
        CreateSpoils(data);
        onMissionSpoils.Invoke(data);
    }

    //Boss死亡事件掛鉤
    void MissionOnBossDeadMessage(Monster m) {
        // Boss rolls are separate, so a boss can drop equipment, a pet, both or nothing, and
        // neither canDropEquip nor canDropPet applies. The pet chance here is the player's
        // bossDropChancePet with no gain factor.
        if (UnityEngine.Random.value <= Constant.bossDropChance_Equip) {
            SpoilsData data = BossSpoilsEquip(m);
            CreateSpoils(data);
            onMissionSpoils.Invoke(data);
        }
        if (UnityEngine.Random.value <= Singleton<PlayerManager>.Instance.player.property.bossDropChancePet.value) {
            SpoilsData data = BossSpoilsPet(m);
            CreateSpoils(data);
            onMissionSpoils.Invoke(data);
        }
    }

    void CreateSecretMissionMessage() {
    }

    public SpoilsData SecretMissionSpoils() {
        // Uses a fixed first argument of 5, a random 1 to 3 from Random.Range(1, 4) with its upper
        // bound excluded, and the mission progress; the inner MakeEquip result goes through a
        // second MakeEquip call. No monster is set on the returned data.
        Equip equip = EquipUtils.MakeEquip(EquipUtils.MakeEquip(5,UnityEngine.Random.Range(1,4), MonoSingleton<MissionManager>.Instance.missionProgress));
        SpoilsData data = new SpoilsData();
        for (int i = 0; i < 1; i++) {
            data.equipList.Add(equip);
        }
        return data;
    }

    public SpoilsData BossSpoilsEquip(Monster m){

        // Boss and monster equipment differ only in the TreasureManager pick; both use a random 1
        // to 3 and the player's level instead of mission progress.
        Equip equip = EquipUtils.MakeEquip(EquipUtils.MakeEquip(Singleton<TreasureManager>.Instance.GetEquipForBoss(), UnityEngine.Random.Range(1, 4), Singleton<PlayerManager>.Instance.player.level));
        SpoilsData data = new SpoilsData();
        for (int i = 0; i < 1; i++) {
            data.equipList.Add(equip);
        }
        data.monster = m;
        return data;
    }

    public SpoilsData MonsterSpoilsEquip(Monster m) {
        Equip equip = EquipUtils.MakeEquip(EquipUtils.MakeEquip(Singleton<TreasureManager>.Instance.GetEquipForMonster(), UnityEngine.Random.Range(1, 4), Singleton<PlayerManager>.Instance.player.level));
        SpoilsData data = new SpoilsData();
        for (int i = 0; i < 1; i++) {
            data.equipList.Add(equip);
        }
        data.monster = m;
        return data;
    }

    public SpoilsData BossSpoilsPet(Monster m) {
        SpoilsData data = new SpoilsData();
        for (int i = 0; i < 1; i++) {
            // The pet id string comes from TreasureManager's boss pick, and CreateSpoils passes it
            // to DropFactory.CreatePet.
            data.petList.Add(Singleton<TreasureManager>.Instance.GetPetForBoss());
        }
        data.monster = m;
        return data;
    }

    public SpoilsData MonsterSpoilsPet(Monster m) {
        SpoilsData data = new SpoilsData();
        for (int i = 0; i < 1; i++) {
            data.petList.Add(Singleton<TreasureManager>.Instance.GetPetForMonster());
        }
        data.monster = m;
        return data;
    }

    public void BossSpoils(int level) {
    }
}
/// <summary>
/// Holds run counters and an onChange event. Nothing in these classes changes the counters or
/// raises onChange; both are public for other code to update and invoke.
/// </summary>
public class StatsManager : Singleton<StatsManager> {
    public class StatsManagerEvent : UnityEvent { }
    public StatsManagerEvent onChange { get; set; } = new StatsManagerEvent();

    public int gainExp = 0;//累積經驗

    public int killMonster = 0;//擊敗怪數量

    public int missionProgress = 0;//冒險進度

    /// <summary>
    /// Both references are read from the singletons when StatsManager is constructed, so they hold
    /// whichever instances existed at that moment.
    /// </summary>
    MissionManager mm = MonoSingleton<MissionManager>.Instance;

    PlayerManager pm = Singleton<PlayerManager>.Instance;

}
