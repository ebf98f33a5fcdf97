/*
 * Generates randomized equipment and turns it into rich-text descriptions. MakeEquip(grade, parts,
 * level) combines the part's fixed attribute with grade-dependent random ones, rolls their values
 * in EquipToAttributesHandle, and serializes an EquipVO to JSON. MakeEquip(EquipVO) parses that
 * text back into an Equip, and CreateEquip chains the two. The generation level is kept in a
 * static field that the roll step reads, so rolls must go through MakeEquip. The explain methods
 * read an Equip's property dictionaries into color-tagged lines, and DifferenceExplain compares
 * two items stat by stat.
 */
using Assets.Scripts.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using UnityEngine;
using LanlaVan.Utils;

public class EquipUtils
{
  private const int fire = 1;
  private const int ice = 2;
  private const int thunder = 3;
  /// <summary>
  /// Attribute ids, used as list entries and as switch labels in EquipToAttributesHandle. Each id
  /// maps there to a text key that is not always its own name: attackRate writes "attack" and
  /// maxHPRate writes "maxHP", both with the percentage flag.
  /// </summary>
  private const int attack = 0;
  private const int maxMP = 1;
  private const int cureMP = 2;
  private const int ballLife = 3;
  private const int criticalChance = 4;
  private const int criticalDamage = 5;
  private const int attackSpeed = 6;
  private const int gainGold = 7;
  private const int gainExp = 8;
  private const int gainEquip = 9;
  private const int attackRate = 10;
  private const int reducesCooldown = 16;
  private const int reducesMPConsume = 17;
  private const int maxHPRate = 18;
  private const int blockValue = 19;
  private const int cureHP = 20;
  private const int maxHP = 21;
  private const int defense = 22;
  private const int dodge = 23;
  private const int physicalAttack = 24;
  private const int fireAttack = 25;
  private const int iceAttack = 26;
  private const int thunderAttack = 27;
  private const int attackPet = 61;
  private const int attackSpeedPet = 62;
  private const int ballLifePet = 63;
  private const int criticalChancePet = 64;
  private const int criticalDamagePet = 65;
  private const int blockValuePet = 66;
  private const int maxHPPet = 67;
  private const int defensePet = 68;
  private const int dodgePet = 69;
  private const int physicalAttackPet = 70;
  private const int fireAttackPet = 71;
  private const int iceAttackPet = 72;
  private const int thunderAttackPet = 73;
  /// <summary>
  /// Each part's fixed attribute, rolled on every item whatever its grade. Part 1 uses 0, which is
  /// the attack id; part 2 uses maxHP and part 3 uses maxMP.
  /// </summary>
  private static List<int> parts1InevitableAttributes = new List<int>() { 0 };
  private static List<int> parts2InevitableAttributes = new List<int>() { maxHP };
  private static List<int> parts3InevitableAttributes = new List<int>() { maxMP };
  /// <summary>
  /// Candidate random attributes per part. MakeEquip copies these before drawing, so removals
  /// during a roll never shrink the static pools.
  /// </summary>
  private static List<int> parts1RandomAttributes = new List<int>()
  {
    cureMP,
    ballLife,
    criticalChance,
    criticalDamage,
    attackSpeed,
    reducesMPConsume,
    attackRate,
    maxHPRate,
    attackPet,
    attackSpeedPet,
    ballLifePet,
    criticalChancePet,
    criticalDamagePet,
    physicalAttack,
    fireAttack,
    iceAttack,
    thunderAttack,
    blockValue
  };

  private static List<int> parts2RandomAttributes = new List<int>()
  {
    cureMP,
    ballLife,
    criticalChance,
    criticalDamage,
    attackSpeed,
    attackRate,
    reducesCooldown,
    cureHP,
    maxHPRate,
    defense,
    dodge,
    blockValuePet,
    maxHPPet,
    defensePet,
    dodgePet
  };

  private static List<int> parts3RandomAttributes = new List<int>()
  {
    cureMP,
    ballLife,
    criticalChance,
    criticalDamage,
    attackSpeed,
    attackRate,
    reducesCooldown,
    gainExp,
    gainEquip,
    cureHP,
    maxHPRate,
    physicalAttack,
    fireAttack,
    iceAttack,
    thunderAttack,
    physicalAttackPet,
    fireAttackPet,
    iceAttackPet,
    thunderAttackPet
  };

  /// <summary>
  /// Level of the item being generated. MakeEquip sets it before EquipToAttributesHandle reads it
  /// for the level-scaled rolls and the critical minimums.
  /// </summary>
  private static int level;

  /// <summary>
  /// Builds a resource path from part and grade; for example, part 2 and grade 3 give
  /// Stage/Item/Rune/Parts2/3.
  /// </summary>
  public static string GetEquipImageUrl(int grade, int parts)
  {
    return "Stage/Item/Rune/Parts" + parts + "/" + grade;
  }

  /// <summary>
  /// Grade 0 returns an empty StuffData. Otherwise the int field forging_{grade} on Constant is
  /// read by reflection and scaled by the part's coefficient, then truncated: a cost of 100 with a
  /// coefficient of 1.5 gives 150. Parts other than 1 to 3 keep a coefficient of 1. A grade with no
  /// such public static field makes GetField return null, and the chained call throws.
  /// </summary>
  public static StuffData GetEquipNeedStuff(int grade, int parts)
  {
    StuffData item = new StuffData();

    if (grade == 0) {
      return item;
    }

    float c = 1;
    if (parts == 1) {
      c = Constant.coefficientPart1;
    }
    if (parts == 2) {
      c = Constant.coefficientPart2;
    }
    if (parts == 3) {
      c = Constant.coefficientPart3;
    }

    item.stuff4 = (int)((int)typeof(Constant)
      .GetField(string.Format("forging_{0}", grade), System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
      .GetValue(null) * c);
    return item;
  }

  /// <summary>
  /// Decompose yield by grade. Grades outside 1 to 5 return a StuffData with stuff4 left at its
  /// default.
  /// </summary>
  public static StuffData GetEquipStuff(Equip equip)
  {
    StuffData item = new StuffData();
    switch (equip.grade)
    {
      case 1:
        item.stuff4 = Constant.decompose_1;
        break;
      case 2:
        item.stuff4 = Constant.decompose_2;
        break;
      case 3:
        item.stuff4 = Constant.decompose_3;
        break;
      case 4:
        item.stuff4 = Constant.decompose_4;
        break;
      case 5:
        item.stuff4 = Constant.decompose_5;
        break;
    }
    return item;
  }

  /// <summary>
  /// Grades outside 1 to 5 fall back to white.
  /// </summary>
  public static Color GetEquipColor(int grade)
  {
    switch (grade)
    {
      case 1:
        return Color.white;
      case 2:
        return Color.green;
      case 3:
        return ColorUtils.HexToColor("97BFFFFF");
      case 4:
        return ColorUtils.HexToColor("E37CFFFF");
      case 5:
        return ColorUtils.HexToColor("FF5D00FF");
    }
    return Color.white;
  }

  /// <summary>
  /// Name by slot 1 to 5; any other part yields an empty string.
  /// </summary>
  public static string GetEquipName(Equip equip)
  {
    switch (equip.parts)
    {
      case 1:
        return "鸡喙";
      case 2:
        return "鸡冠";
      case 3:
        return "鸡尾";
      case 4:
        return "项链";
      case 5:
        return "戒指";
    }
    return "";
  }

  public static string MakeEquip(int grade, int parts, int level)
  {
    // Must precede EquipToAttributesHandle, which reads this static field instead of taking the
    // level as a parameter.
    EquipUtils.level = level;

    List<int> listValue = new List<int>();
    List<int> plistValue = new List<int>();
    int count = 0;

    // Union into fresh lists copies the pools, so drawing from and appending to them leaves the
    // static lists intact; Union also drops duplicate ids. A part outside 1 to 3 leaves both lists
    // empty, and the attribute text comes out empty.
    if (parts == 1) {
      listValue = listValue.Union(parts1RandomAttributes).ToList();
      plistValue = plistValue.Union(parts1InevitableAttributes).ToList();
    }
    else if (parts == 2) {
      listValue = listValue.Union(parts2RandomAttributes).ToList();
      plistValue = plistValue.Union(parts2InevitableAttributes).ToList();
    }
    else if (parts == 3) {
      listValue = listValue.Union(parts3RandomAttributes).ToList();
      plistValue = plistValue.Union(parts3InevitableAttributes).ToList();
    }
    // Attribute count per grade. A grade that matches no case leaves count at 0, so no random
    // attributes are drawn.
    switch (grade)
    {
      case (int)Equip.EquipGrade.White:
        count = Constant.equipAttributeCount_1;
        break;
      case (int)Equip.EquipGrade.Green:
        count = Constant.equipAttributeCount_2;
        break;
      case (int)Equip.EquipGrade.Blue:
        count = Constant.equipAttributeCount_3;
        break;
      case (int)Equip.EquipGrade.Purple:
        count = Constant.equipAttributeCount_4;
        break;
      case (int)Equip.EquipGrade.Orange:
        count = Constant.equipAttributeCount_5;
        break;
    }

    EquipVO equipVO = new EquipVO();
    equipVO.id = "Equip_" + NumberUtils.GetGuid();
    equipVO.parts = parts;
    equipVO.grade = grade;
    equipVO.level = level;
    // Each entry has the form "key,value;", with ",true" appended for percentage values.
    // promoteSkill and equipSkill are not set here.
    equipVO.attributes = EquipToAttributesHandle(listValue, plistValue, count);

    // This JSON is the text that MakeEquip(string) and CreateEquip parse back.
    return JsonUtility.ToJson(equipVO);
  }

  /// <summary>
  /// Draws count minus 1 random attributes without repetition and appends them to the fixed ones,
  /// so the total is count when the pool is large enough. For example, count 3 on part 1 gives
  /// attack plus two distinct picks. A count of 0 or 1 adds nothing random. Each id in the combined
  /// list is then rolled into one entry of the result text.
  /// </summary>
  private static string EquipToAttributesHandle(List<int> listValue, List<int> plistValue, int count)
  {
    string result = "";

    for (int i = 1; i < count; i++) {
      // With an empty pool, Random.Range(0, 0) returns 0, and the guard below skips the removal.
      int index = UnityEngine.Random.Range(0, listValue.Count);
      // Any entry of the random list can be picked while entries remain.
      if (listValue.Count > 0) {
        plistValue.Add(listValue[index]);
        listValue.RemoveAt(index);
      }
    }

    foreach (int attr in plistValue) {
      int minV = 0;
      BigInteger v;
      float c = 0;

      switch (attr) {
        case attack:
          // A level-scaled base times a random multiplier in [1, 1.2]. The multiplier becomes a
          // whole percent from 100 to 120, then integer division by 100 follows: base 1000 with c
          // = 1.137 gives 113000 / 100 = 1130.
          v = BigIntegerUtils.Exponential(level, Constant.equipAttackBase, Constant.equipAttackGrowth);
          c = 1 + UnityEngine.Random.Range(0f, 0.2f);
          v *= (int)(c * 100);
          v /= 100;
          result += "attack," + v.Counting() + ";";
          break;
        case maxMP:
          // Integer Random.Range excludes its upper bound, so minV is 50 to 299. The value lies in
          // [minV, minV*1.3); for example, minV 100 gives 100 to 129.
          minV = UnityEngine.Random.Range(50, 300);
          result += "maxMP," +
            UnityEngine.Random.Range(minV, (int)(minV * 1.3f)) + ";";
          break;
        case maxHPRate:
          // Stored under the maxHP key with a third field, which MakeEquip reads as the percentage
          // flag.
          result += "maxHP," + UnityEngine.Random.Range(Constant.equipHPRangeMin, Constant.equipHPRangeMax) + ",true;";
          break;

        case maxHP:
          v = BigIntegerUtils.Exponential(level, Constant.equipHPBase, Constant.equipHPGrowth);
          c = 1 + UnityEngine.Random.Range(0f, 0.2f);
          v *= (int)(c * 100);
          v /= 100;
          result += "maxHP," + v.Counting() + ";";
          break;
        case cureMP:
          // (int)attackRate is the id 10, so minV is 1 to 9. For minV 1 to 3, (int)(minV*1.3)
          // equals minV, and Random.Range then returns minV itself.
          minV = UnityEngine.Random.Range(1, (int)attackRate);
          result += "cureMP," + UnityEngine.Random.Range(minV, (int)(minV * 1.3f))
            + ";";
          break;
        case cureHP:
          // Same scaling as attack; here the BigInteger is appended with its plain ToString rather
          // than Counting().
          v = BigIntegerUtils.Exponential(level, Constant.equipCureHPBase, Constant.equipCureHPGrowth);
          c = 1 + UnityEngine.Random.Range(0f, 0.2f);
          v *= (int)(c * 100);
          v /= 100;
          result += "cureHP," + v + ";";
          break;
        case ballLife:
          result += "ballLife," +
            UnityEngine.Random.Range(Constant.equipBallMin, Constant.equipBallMax) + ";";
          break;
        case criticalChance:
          // GetCriticalChance returns 10 times the level, so level 5 draws from 50 to 149. At
          // level 0, Range(0, 0) gives 0.
          int minChance = GetCriticalChance(level);
          result += "criticalChance," +
            UnityEngine.Random.Range(minChance, minChance * 3) + ";";
          break;
        case criticalDamage:
          int minDamage = GetCriticalDamage(level);
          result += "criticalDamage," +
            UnityEngine.Random.Range(minDamage, minDamage * 3) + ";";
          break;
        case attackSpeed:
          // Float Random.Range includes both ends, so this yields 0.05 to 0.2, written with
          // default float formatting.
          result += "attackSpeed," + UnityEngine.Random.Range(0.05f,
            0.2f) + ",true;";
          break;
        case gainGold:
          result += "gainGold," + UnityEngine.Random.Range(0.01f,
            0.1f) + ";";
          break;
        case gainExp:
          result += "gainExp," + UnityEngine.Random.Range(0.01f,
            0.1f) + ";";
          break;
        case gainEquip:
          result += "gainEquip," + UnityEngine.Random.Range(0.01f,
            0.1f) + ";";
          break;
        case attackRate:
          // Written under the attack key with the percentage flag, so when parsed it sits beside
          // the flat attack value.
          result += "attack," + UnityEngine.Random.Range(0.05f,
            0.2f) + ",true;";
          break;
        case reducesCooldown:
          result += "reducesCooldown," + UnityEngine.Random.Range(0.03f,
            0.1f) + ",true;";
          break;
        case reducesMPConsume:
          result += "reducesMPConsume," + UnityEngine.Random.Range(0.05f,
            0.1f) + ",true;";
          break;
        case defense:
          result += "defense," +
            UnityEngine.Random.Range(1, 6) + ";";
          break;
        case physicalAttack:
          result += "physicalAttack," +
            UnityEngine.Random.Range(0.1f, 0.2f) + ";";
          break;
        case fireAttack:
          result += "fireAttack," +
            UnityEngine.Random.Range(0.1f, 0.2f) + ";";
          break;
        case iceAttack:
          result += "iceAttack," +
            UnityEngine.Random.Range(0.1f, 0.2f) + ";";
          break;
        case thunderAttack:
          result += "thunderAttack," +
            UnityEngine.Random.Range(0.1f, 0.2f) + ";";
          break;
        case dodge:
          result += "dodge," +
            UnityEngine.Random.Range(0.05f, 0.2f) + ";";
          break;
        case blockValue:
          result += "blockValue," +
            UnityEngine.Random.Range(0.1f, 0.3f) + ";";
          break;
        case attackPet:
          result += "attackPet," +
            UnityEngine.Random.Range(0.05f, 0.2f) + ";";
          break;
        case attackSpeedPet:
          result += "attackSpeedPet," +
            UnityEngine.Random.Range(0.05f, 0.2f) + ";";
          break;
        case ballLifePet:
          result += "ballLifePet," +
            UnityEngine.Random.Range(1, 5) + ";";
          break;
        case criticalChancePet:
          result += "criticalChancePet," +
            UnityEngine.Random.Range(0.05f, 0.1f) + ";";
          break;
        case criticalDamagePet:
          result += "criticalDamagePet," +
            UnityEngine.Random.Range(0.05f, 0.5f) + ";";
          break;
        case defensePet:
          result += "defensePet," +
            UnityEngine.Random.Range(1, 3) + ";";
          break;
        case physicalAttackPet:
          result += "physicalAttackPet," +
            UnityEngine.Random.Range(0.05f, 0.15f) + ";";
          break;
        case fireAttackPet:
          result += "fireAttackPet," +
            UnityEngine.Random.Range(0.05f, 0.15f) + ";";
          break;
        case iceAttackPet:
          result += "iceAttackPet," +
            UnityEngine.Random.Range(0.05f, 0.15f) + ";";
          break;
        case thunderAttackPet:
          result += "thunderAttackPet," +
            UnityEngine.Random.Range(0.05f, 0.15f) + ";";
          break;
        case dodgePet:
          result += "dodgePet," +
            UnityEngine.Random.Range(0.05f, 0.1f) + ";";
          break;
        case blockValuePet:
          result += "blockValuePet," +
            UnityEngine.Random.Range(0.05f, 0.15f) + ";";
          break;
        case maxHPPet:
          result += "maxHPPet," +
            UnityEngine.Random.Range(0.05f, 0.15f) + ";";
          break;
      }
    }
    return result;
  }

  /// <summary>
  /// Multiplies by the id constant attackRate (10); level 7 gives 70.
  /// </summary>
  private static int GetCriticalChance(int t)
  {
    return (int)(attackRate * t);
  }

  /// <summary>
  /// Same rule as GetCriticalChance: 10 times the level.
  /// </summary>
  private static int GetCriticalDamage(int t)
  {
    return (int)(attackRate * t);
  }

  /// <summary>
  /// Builds "skill,level;" entries, the format MakeEquip parses from promoteSkill. Purple picks 1
  /// to 3 skills and Orange 3 to 5, each with level 1 to 3; other grades give an empty string.
  /// Names come from card1List at the positions NumberUtils.GetIndexRandomNum returns.
  /// </summary>
  private static string EquipToSkillHandle(int grade)
  {
    string result = "";

    int count = 0;
    switch (grade)
    {
      case (int)Equip.EquipGrade.Purple:
        count = UnityEngine.Random.Range(1, 4);
        break;
      case (int)Equip.EquipGrade.Orange:
        count = UnityEngine.Random.Range(3, 6);
        break;
    }

    int[] indexs = NumberUtils.GetIndexRandomNum(0, SkillManager.card1List.Count - 1);
    for (int i = 0; i < count; i++) {
      result += SkillManager.card1List[indexs[i]] + "," + UnityEngine.Random.Range(1, 4) + ";";
    }
    return result;
  }

  /// <summary>
  /// Orange items get one "skill,level" pair with level 1 to 5 and no trailing separator. This is
  /// the single-entry form MakeEquip parses from equipSkill; other grades return an empty string.
  /// </summary>
  private static string AddSkillHandle(int parts, int grade)
  {
    string result = "";
    if (grade == (int)Equip.EquipGrade.Orange) {
      result += SkillManager.equipList[UnityEngine.Random.Range(0, SkillManager.equipList.Count)] +
        "," + UnityEngine.Random.Range(1, 6);
    }
    return result;
  }

  /// <summary>
  /// Round-trips through JSON, so the returned Equip's code holds the same text a stored item
  /// would.
  /// </summary>
  public static Equip CreateEquip(int grade, int parts, int level)
  {
    return MakeEquip(MakeEquip(grade, parts, level));
  }

  /// <summary>
  /// Rebuilds an Equip from its serialized form. attributes, promoteSkill and equipSkill are split
  /// on ';' and ',' and must be non-null.
  /// </summary>
  public static Equip MakeEquip(EquipVO vo)
  {
    Equip equip = new Equip();
    equip.id = vo.id;
    equip.parts = vo.parts;
    equip.grade = vo.grade;
    equip.level = vo.level;

    var attrs = vo.attributes.Split(';');
    var promoteSkills = vo.promoteSkill.Split(';');

    // Keeps the serialized form on the Equip so it can be rebuilt later with MakeEquip(string).
    equip.code = JsonUtility.ToJson(vo);

    // Prefixes the part name by grade; the Purple and Orange branches use the same prefix. A grade
    // with no case leaves name unset.
    switch (equip.grade)
    {
      case (int)Equip.EquipGrade.White:
        equip.name = "白" + GetEquipName(equip);
        break;
      case (int)Equip.EquipGrade.Green:
        equip.name = "蓝" + GetEquipName(equip);
        break;
      case (int)Equip.EquipGrade.Blue:
        equip.name = "紫" + GetEquipName(equip);
        break;
      case (int)Equip.EquipGrade.Purple:
        equip.name = "橙" + GetEquipName(equip);
        break;
      case (int)Equip.EquipGrade.Orange:
        equip.name = "橙" + GetEquipName(equip);
        break;
    }

    foreach (string attr in attrs)
    {
      // Skips the empty piece after the trailing ';'. A third field of any content marks the value
      // as a percentage: "maxHP,0.1,true" calls SetRoleProperty("maxHP", 0.1, true).
      if (attr != "")
      {
        var propertys = attr.Split(',');
        equip.SetRoleProperty(propertys[0], float.Parse(propertys[1]), propertys.Length > 2);
      }
    }

    foreach (string skill in promoteSkills) {
      if (skill != "") {
        var p = skill.Split(',');
        equip.SetSkillPropertyHandle(p[0], int.Parse(p[1]));
      }
    }

    // The skill is fetched at level 1, then given the stored level as levelOriginal.
    if (vo.equipSkill != "") {
      var p = vo.equipSkill.Split(',');
      var partsV = SkillManager.GetSkill(p[0], 1);
      partsV.levelOriginal = int.Parse(p[1]);
      equip.skill = partsV;
    }
    return equip;
  }

  public static Equip MakeEquip(string code)
  {
    return MakeEquip(JsonUtility.FromJson<EquipVO>(code));
  }

  /// <summary>
  /// Tween-style linear form: start b plus change c scaled by t over duration d. For example, t 5,
  /// b 10, c 20 and d 10 give 20. A d of 0 yields infinity or NaN.
  /// </summary>
  private static float PropertyFloatLinear(float t, float b, float c, float d)
  {
    return c * t / d + b;
  }

  /// <summary>
  /// Starts with an element tag colored for one of three recognized values, plus a newline whenever
  /// attribute is non-empty, even if unrecognized. Next comes the part's fixed stat line, which
  /// requires that key in propertyDictionary. inevitableList records which stat is the fixed one.
  /// Parts other than 1 to 3 add no stat line.
  /// </summary>
  public static string InevitableExplain(Equip equip)
  {
    string result = "";
    if (equip.attribute != "")
    {
      if (equip.attribute == "雷")
      {
        result += "<color=#FF67DF>雷</color>";
      }
      if (equip.attribute == "火")
      {
        result += "<color=#FF9600>火</color>";
      }
      if (equip.attribute == "冰")
      {
        result += "<color=#00B3FF>冰</color>";
      }
      result += "\n";
    }
    if (equip.parts == Equip.PARTS1)
    {
      result += S(equip.propertyDictionary["attack"], "攻击力");
      equip.inevitableList = new List<string> { "attack" };
    }
    else if (equip.parts == Equip.PARTS2)
    {
      result += S(equip.propertyDictionary["maxHP"], "最大生命值");
      equip.inevitableList = new List<string> { "maxHP" };

    }
    else if (equip.parts == Equip.PARTS3)
    {
      result += S(equip.propertyDictionary["maxMP"], "最大魔法值");
      equip.inevitableList = new List<string> { "maxMP" };

    }
    result.TrimEnd("\n".ToCharArray());
    return result;
  }

  /// <summary>
  /// Flat-value line ending in a newline.
  /// </summary>
  private static string S(float v, string ps)
  {
    return string.Format("<color=#F8DC00>+{0}</color>  {1}\n", v, ps);
  }

  /// <summary>
  /// Percentage text without a newline. The fraction is rounded up to a whole percent, so 0.123
  /// shows +13%.
  /// </summary>
  private static string SP(float v, string ps)
  {
    return string.Format("<color=#F8DC00>+{0}%</color>  {1}", ((int)Mathf.Ceil(v * 100)), ps);
  }

  /// <summary>
  /// Lists each random stat present on the item. The part's own fixed stat is skipped, since
  /// InevitableExplain shows it.
  /// </summary>
  public static string RandomExplain(Equip equip)
  {
    // Shadows the class-level S and drops its newline, because SetP appends one after any critical
    // suffix.
    string S(float v, string ps)
    {
      return string.Format("<color=#F8DC00>+{0}</color>  {1}", v, ps);
    }
    string p = "";
    // Appends a line only when the key exists; b selects percentage formatting. For the critical
    // keys, the rate that CriticalChance or CriticalDamage converts at the current player level
    // follows as a percent with two decimals.
    void SetP(string v, string e, bool b)
    {
      if (equip.propertyDictionary.ContainsKey(v))
      {
        p += b ? SP(equip.propertyDictionary[v], e) : S(equip.propertyDictionary[v], e);
        if (v == "criticalChance")
          p += " (" + (CriticalChance.criticalLevel(equip.propertyDictionary[v], Singleton<PlayerManager>.Instance.player.level) * 100f).ToString("f2") + "%)";
        if (v == "criticalDamage")
          p += " (" + (CriticalDamage.criticalLevel(equip.propertyDictionary[v], Singleton<PlayerManager>.Instance.player.level) * 100f).ToString("f2") + "%)";
        p += "\n";
      }
    }
    if (equip.parts != Equip.PARTS1)
    {
      SetP("attack", "攻击力", false);
    }
    if (equip.parts != Equip.PARTS2)
    {
      SetP("maxHP", "最大生命值", false);
    }
    if (equip.parts != Equip.PARTS3)
    {
      SetP("maxMP", "最大魔法值", false);
    }
    SetP("attackRate", "攻击力", true);
    SetP("maxHPRate", "最大生命值", true);
    SetP("ballLife", "弹球次数", false);
    SetP("gainGold", "额外金币", true);
    SetP("gainExp", "额外经验", true);
    SetP("gainEquip", "额外装备", true);
    SetP("cureHP", "生命回复", false);
    SetP("cureMP", "魔法回复", false);
    SetP("cureMP", "闪避", true);
    SetP("attackSpeedRate", "攻击速度", true);
    SetP("moveSpeed", "移动速度", true);
    SetP("bounciness", "弹性", false);
    SetP("criticalChance", "暴击等级", false);
    SetP("criticalDamage", "暴击伤害等级", false);
    SetP("reducesCooldown", "减少技能冷却", true);
    SetP("reducesMPConsume", "减少技能消耗", true);
    SetP("physicalAttack", "物理伤害", true);
    SetP("fireAttack", "火焰伤害", true);
    SetP("iceAttack", "冰霜伤害", true);
    SetP("thunderAttack", "闪电伤害", true);
    SetP("defense", "防御", false);
    SetP("dodge", "闪避", true);
    SetP("attackPet", "宠物攻击力", true);
    SetP("attackSpeedPet", "宠物攻击速度", true);
    SetP("ballLifePet", "宠物弹球次数", false);
    SetP("criticalChancePet", "宠物暴击率", true);
    SetP("criticalDamagePet", "宠物暴击伤害", true);
    SetP("blockValuePet", "宠物格挡率", true);
    SetP("maxHPPet", "宠物最大生命值", true);
    SetP("defensePet", "宠物防御", false);
    SetP("dodgePet", "宠物闪避", true);
    SetP("physicalAttackPet", "宠物物理伤害", true);
    SetP("fireAttackPet", "宠物火焰伤害", true);
    SetP("iceAttackPet", "宠物冰霜伤害", true);
    SetP("thunderAttackPet", "宠物闪电伤害", true);
    p.TrimEnd("\n".ToCharArray());
    return p;
  }

  /// <summary>
  /// One line per skill bonus. Newlines inside a skill's name are removed so each bonus stays on
  /// one line.
  /// </summary>
  public static string SkillExplain(Equip equip)
  {
    string result = "";
    foreach (var v in equip.skillPropertyDictionary)
    {
      result += string.Format("<color=#F8DC00>+{0}</color> <color=#5CD431>{1}</color>技能等级\n", v.Value, SkillManager.GetSkillName(v.Key).Replace("\n", ""));
    }
    result.TrimEnd("\n".ToCharArray());
    return result;
  }

  /// <summary>
  /// Differences of equip against equip1, stat by stat: gains in one color, losses in another,
  /// unchanged stats omitted. The same reference returns an empty string. A null equip1 shows
  /// equip's own values as gains.
  /// </summary>
  public static string DifferenceExplain(Equip equip, Equip equip1)
  {
    string b = "";
    if (equip == equip1) return b;
    b += SS("attack", "攻击力", false);
    b += SS("attackRate", "攻击力", true);
    b += SS("maxHP", "最大生命值", false);
    b += SS("maxHPRate", "最大生命值", true);
    b += SS("maxMP", "最大魔法值", false);
    b += SS("cureHP", "生命回复", false);
    b += SS("cureMP", "魔法回复", false);
    b += SS("dodge", "闪避", true);
    b += SS("attackSpeed", "攻击速度", true);
    b += SS("moveSpeed", "移动速度", true);
    b += SS("ballLife", "弹球次数", false);
    b += SS("bounciness", "弹性", false);
    b += SS("criticalChance", "暴击等级", false);
    b += SS("criticalDamage", "暴击伤害等级", false);
    b += SS("gainGold", "额外金币", true);
    b += SS("gainExp", "额外经验", true);
    b += SS("gainEquip", "额外装备", true);
    b += SS("reducesCooldown", "减少技能冷却", true);
    b += SS("reducesMPConsume", "减少技能消耗", true);
    b += SS("physicalAttack", "物理伤害", true);
    b += SS("fireAttack", "火焰伤害", true);
    b += SS("iceAttack", "冰霜伤害", true);
    b += SS("thunderAttack", "闪电伤害", true);
    b += SS("defense", "防御", false);
    b += SS("attackPet", "宠物攻击力", true);
    b += SS("attackSpeedPet", "宠物攻击速度", true);
    b += SS("ballLifePet", "宠物弹球次数", false);
    b += SS("criticalChancePet", "宠物暴击率", true);
    b += SS("criticalDamagePet", "宠物暴击伤害", true);
    b += SS("blockValuePet", "宠物格挡率", true);
    b += SS("maxHPPet", "宠物最大生命值", true);
    b += SS("defensePet", "宠物防御", false);
    b += SS("dodgePet", "宠物闪避", true);
    b += SS("physicalAttackPet", "宠物物理伤害", true);
    b += SS("fireAttackPet", "宠物火焰伤害", true);
    b += SS("iceAttackPet", "宠物冰霜伤害", true);
    b += SS("thunderAttackPet", "宠物闪电伤害", true);
    b.TrimEnd("\n".ToCharArray());
    return b;

    // The local functions SS, SP and S shadow the class members of the same names and capture both
    // items. A stat absent from one item counts as 0 on that side; absent from both, it yields
    // nothing.
    string SS(string s,string s1,bool r)
    {
      string c = "";
      if (equip1 == null)
      {
        if (equip.propertyDictionary.ContainsKey(s)) c += SP(equip.propertyDictionary[s], 0, s1);
        return c;
      }
      if (r)
      {
        if (equip.propertyDictionary.ContainsKey(s) && equip1.propertyDictionary.ContainsKey(s)) c += SP(equip.propertyDictionary[s], equip1.propertyDictionary[s], s1);
        if (equip.propertyDictionary.ContainsKey(s) && !equip1.propertyDictionary.ContainsKey(s)) c += SP(equip.propertyDictionary[s], 0, s1);
        if (!equip.propertyDictionary.ContainsKey(s) && equip1.propertyDictionary.ContainsKey(s)) c += SP(0, equip1.propertyDictionary[s], s1);
      }
      else
      {
        if (equip.propertyDictionary.ContainsKey(s) && equip1.propertyDictionary.ContainsKey(s)) c += S(equip.propertyDictionary[s], equip1.propertyDictionary[s], s1);
        if (equip.propertyDictionary.ContainsKey(s) && !equip1.propertyDictionary.ContainsKey(s)) c += S(equip.propertyDictionary[s], 0, s1);
        if (!equip.propertyDictionary.ContainsKey(s) && equip1.propertyDictionary.ContainsKey(s)) c += S(0, equip1.propertyDictionary[s], s1);
      }
      return c;
    }

    // Each side is rounded up to a whole percent before subtracting: 0.153 against 0.25 gives 16 -
    // 25 = -9%. Negative results carry their own minus sign.
    string SP(float v,float v1,string ps)
    {
      float result = ((int)Mathf.Ceil(v * 100)) - (Mathf.Ceil(v1 * 100));
      if (result>0)
        return string.Format("<color=#67F82E>+{0}% {1}</color>\n", result, ps);
      else if (result<0)
        return string.Format("<color=#F82E35>{0}% {1}</color>\n", result, ps);
      else
        return "";
    }

    // Plain subtraction with no rounding; 120 against 150 shows -30 in the loss color.
    string S(float v, float v1,string ps)
    {
      float result = v - v1;
      if (result > 0)
        return string.Format("<color=#67F82E>+{0} {1}</color>\n", result, ps);
      else if (result < 0)
        return string.Format("<color=#F82E35>{0} {1}</color>\n", result, ps);
      else
        return "";
    }
  }

  /// <summary>
  /// Same as SP but ends with a newline; 0.25 shows +25% and then breaks the line.
  /// </summary>
  internal static string SPLine(float v, string ps)
  {
    return string.Format("<color=#F8DC00>+{0}%</color>  {1}\n", ((int)Mathf.Ceil(v * 100)), ps);
  }
}
