/*
 * Builds runes from random codes and renders their bonuses as rich-text descriptions.
 * CreateRuneCode writes four '&'-separated segments: a header (id, part, grade), role attributes
 * as name,value[,true] entries, talent level bonuses as id,level entries, and an ultimate skill
 * id,level. CreateRune(string) parses the first three segments into a Rune via SetRoleProperty and
 * SetSkillPropertyHandle, keeping the whole string in code. The Explain methods read the resulting
 * property dictionaries, and GetDifferenceExplain compares two runes key by key.
 */
using Assets.Scripts.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using LanlaVan.Utils;
using UnityEngine;


public class RuneUtils
{
    private const int fire = 1;
    private const int ice = 2;
    private const int thunder = 3;

    /// <summary>
    /// Attribute ids used by the pools below and switched on in AddAttributesHandle, where each
    /// maps to one entry name, e.g. attackRate writes "attack,...,true".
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
    private const int attackRatePet = 11;
    private const int attackSpeedPet = 12;
    private const int ballLifePet = 13;
    private const int criticalChancePet = 14;
    private const int criticalDamagePet = 15;
    private const int reducesCooldown = 16;
    private const int reducesMPConsume = 17;
    private const int maxHP = 18;

    /// <summary>
    /// 符文主要属性
    /// </summary>
    private static List<int> primaryAttributes = new List<int>()
    {
        ballLife,
        criticalChance,
        criticalDamage,
        attackSpeed,
        attackRate,
    };

    /// <summary>
    /// 宠物属性
    /// </summary>
    private static List<int> petsAttributes = new List<int>()
    {
        attackRatePet,
        attackSpeedPet,
        ballLifePet,
        criticalChancePet,
        criticalDamagePet,
    };

    /// <summary>
    /// 符文次要属性
    /// </summary>
    private static List<int> secondaryAttributes = new List<int>()
    {
        maxMP,cureMP,reducesCooldown,reducesMPConsume
    };

    /// <summary>
    /// 符文冒险属性
    /// </summary>
    private static List<int> adventureAttributes = new List<int>()
    {
        gainGold,gainExp,gainEquip
    };

    /// <summary>
    /// 符文部位1无可避免属性
    /// </summary>
    private static List<int> parts1InevitableAttributes = new List<int>()
    {
        attackRate,ballLife
    };
    
    /// <summary>
    /// 符文部位2无可避免属性
    /// </summary>
    private static List<int> parts2InevitableAttributes = new List<int>()
    {
        maxMP,maxHP
    };
    
    /// <summary>
    /// 符文部位3无可避免属性
    /// </summary>
    private static List<int> parts3InevitableAttributes = new List<int>()
    {
        gainGold,gainExp,gainEquip
    };

    /// <summary>
    /// 符文部位1可能属性
    /// </summary>
    private static List<int> parts1RandomAttributes = new List<int>()
    {
        criticalChance,
        criticalDamage,
        attackSpeed,
        attackRate,
        attackRatePet,
        attackSpeedPet,
        ballLifePet,
        criticalChancePet,
        criticalDamagePet,
        reducesMPConsume,
    };

    /// <summary>
    /// 符文部位2可能属性
    /// </summary>
    private static List<int> parts2RandomAttributes = new List<int>()
    {
        ballLife,
        criticalChance,
        criticalDamage,
        attackSpeed,
        attackRate,
        attackRatePet,
        attackSpeedPet,
        ballLifePet,
        criticalChancePet,
        criticalDamagePet,
        reducesCooldown,
    };

    /// <summary>
    /// 符文部位3可能属性
    /// </summary>
    private static List<int> parts3RandomAttributes = new List<int>()
    {
        ballLife,
        criticalChance,
        criticalDamage,
        attackSpeed,
        attackRate,
        attackRatePet,
        attackSpeedPet,
        ballLifePet,
        criticalChancePet,
        criticalDamagePet,
        reducesCooldown,
    };

    /// <summary>
    /// 符文终极属性特效
    /// </summary>
    private static string[] effectBallSkill = new[]
    {
        "",
        "3011",
        "3012",
        "3013",
    };

    /// <summary>
    /// 终极属性列表
    /// </summary>
    private static List<string> skillList = new List<string>()
    {
        "3100"
    };
    
    /// <summary>
    /// 根据品级返回颜色
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    public static Color GetRuneColor(int grade)
    {
        // Grades 1 to 5 map to white, green and three hex colors; any other grade falls back to
        // white.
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
    /// 生成符文代码
    /// </summary>
    /// <param name="grade">品级</param>
    /// <param name="parts">部位</param>
    /// <returns></returns>
    public static string CreateRuneCode(int grade, int parts)
    {
        // Header segment: "Equip_" plus the NumberUtils.GetGuid value, then part and grade, each
        // followed by a comma.
        string result = "";
        result += "Equip_" + NumberUtils.GetGuid() + ",";
        result += parts + ",";
        result += grade + ",";
        // 终极属性
        if (parts == Rune.PARTS1)
        {
            result ??= "";
        }

        // Separates the header from the attribute segment; CreateRune splits the whole code on
        // '&'.
        result += "&";

        //主要属性
        List<int> attributes = new List<int>();
        // Union(...).ToList() builds fresh lists, so the RemoveAt and Add calls in
        // AddAttributesHandle leave the static pools untouched; an unknown part leaves both lists
        // empty.
        List<int> inevitableAttributes = new List<int>();
        int count = 0;
        if (parts == Rune.PARTS1)
        {
            attributes = attributes.Union(parts1RandomAttributes).ToList();
            inevitableAttributes = inevitableAttributes.Union(parts1InevitableAttributes).ToList();
        }
        else if(parts == Rune.PARTS2)
        {
            attributes = attributes.Union(parts2RandomAttributes).ToList();
            inevitableAttributes = inevitableAttributes.Union(parts2InevitableAttributes).ToList();
        }
        else if(parts == Rune.PARTS3)
        {
            attributes = attributes.Union(parts3RandomAttributes).ToList();
            inevitableAttributes = inevitableAttributes.Union(parts3InevitableAttributes).ToList();
        }

        // Grade sets the total attribute budget: 1, 2, 3, 5 or 7; any other grade leaves count at
        // 0.
        switch (grade)
        {
            case 1:
                count = 1;
                break;
            case 2:
                count = 2;
                break;
            case 3:
                count = 3;
                break;
            case 4:
                count = 5;
                break;
            case 5:
                count = 7;
                break;
        }

        // Segment order matters because CreateRune reads attributes from segment 1 and talent
        // bonuses from segment 2.
        result += AddAttributesHandle(attributes,inevitableAttributes,count);
        result += "&";
        result += AddPromoteSkillHandle(grade);
        result += "&";
        result += AddSkillHandle(parts,grade);
        return result;
    }

    /// <summary>
    /// 添加属性处理
    /// </summary>
    /// <param name="listValue"></param>
    /// <param name="plistValue"></param>
    /// <param name="count"></param>
    private static string AddAttributesHandle(List<int> listValue,List<int> plistValue,int count)
    {
        string result = "";
        // Starting at 1 draws count - 1 random attributes on top of the fixed ones: grade 4 on
        // part 1 yields 2 fixed plus 4 drawn, 6 entries. A drawn id is removed from the pool so it
        // cannot be drawn twice, but it can still repeat a fixed id, as attackRate can on part 1;
        // parsing then keeps the later value.
        for (int i = 1; i < count; i++)
        {
            // Unity's int Range excludes the max, so t is a valid index while the pool is
            // non-empty; the largest number of draws, 6, fits the 10- or 11-entry pools.
            var t = UnityEngine.Random.Range(0,listValue.Count);
            plistValue.Add(listValue[t]);
            listValue.RemoveAt(t);
        }

        foreach (var v in plistValue)
        {
            int result1 = 0;
            switch (v)
            {
                // Integer stats roll a base, then a value from the base up to 30% above it: a base
                // of 100 gives 100 to 129; for cureMP with base 1, (int)(1*1.3f) is 1 and
                // Range(1,1) returns 1.
                case maxMP:
                    result1 = UnityEngine.Random.Range(50,300);
                    result += "maxMP," + UnityEngine.Random.Range(result1,(int)(result1*1.3f)) + ";";
                    break;
                case maxHP:
                    result1 = UnityEngine.Random.Range(10,30);
                    result += "maxHP," + UnityEngine.Random.Range(result1,(int)(result1*1.3f)) + ";";
                    break;
                case cureMP:
                    result1 = UnityEngine.Random.Range(1,10);
                    result += "cureMP," + UnityEngine.Random.Range(result1,(int)(result1*1.3f)) + ";";
                    break;
                case ballLife:
                    // Int ranges exclude the max, so ballLife is 1 to 3 and ballLifePet 1 to 4;
                    // float ranges include both ends.
                    result += "ballLife," + UnityEngine.Random.Range(1,4) + ";";
                    break;
                case criticalChance:
                    result += "criticalChance," + UnityEngine.Random.Range(0.01f,0.13f) + ";";
                    break;
                case criticalDamage:
                    result += "criticalDamage," + UnityEngine.Random.Range(0.2f,1f) + ";";
                    break;
                case attackSpeed:
                    result += "attackSpeed," + UnityEngine.Random.Range(0.05f,0.2f) + ";";
                    break;
                case gainGold:
                    result += "gainGold," + UnityEngine.Random.Range(0.01f,0.1f) + ";";
                    break;
                case gainExp:
                    result += "gainExp," + UnityEngine.Random.Range(0.01f,0.1f) + ";";
                    break;
                case gainEquip:
                    result += "gainEquip," + UnityEngine.Random.Range(0.01f,0.1f) + ";";
                    break;
                case attackRate:
                    // Attack is written as a rate: the third field marks it, and CreateRune then
                    // files it under attackRate.
                    result += $"attack,{UnityEngine.Random.Range(0.05f,0.2f)},true;";
                    break;
                case attackRatePet:
                    result += $"attackPet,{UnityEngine.Random.Range(0.05f,0.2f)},true;";
                    break;
                case attackSpeedPet:
                    result += "attackSpeedPet," + UnityEngine.Random.Range(0.05f,0.2f) + ";";
                    break;
                case ballLifePet:
                    result += "ballLifePet," + UnityEngine.Random.Range(1,5) + ";";
                    break;
                case criticalChancePet:
                    result += "criticalChancePet," + UnityEngine.Random.Range(0.05f,0.1f) + ";";
                    break;
                case criticalDamagePet:
                    result += "criticalDamagePet," + UnityEngine.Random.Range(0.05f,0.5f) + ";";
                    break;
                case reducesCooldown:
                    result += "reducesCooldown," + UnityEngine.Random.Range(0.03f,0.1f) + ";";
                    break;
                case reducesMPConsume:
                    result += "reducesMPConsume," + UnityEngine.Random.Range(0.05f,0.1f) + ";";
                    break;
            }
        }

        return result;
    }
    
    /// <summary>
    /// 进阶技能技能
    /// </summary>
    /// <param name="grade"></param>
    private static string AddPromoteSkillHandle(int grade)
    {
        // Talent bonuses exist only at grade 4 (1 to 3 talents) and grade 5 (3 to 5); other grades
        // leave this segment empty.
        string result = "";
        var count = 0;
        switch (grade)
        {
            case 4:
                count = UnityEngine.Random.Range(1, 4);
                break;
            case 5:
                count = UnityEngine.Random.Range(3, 6);
                break;
        }
        
        // TalentManager.talentList is read at generation time, so it must be filled before grade 4
        // or 5 codes are created.
        var talentList = TalentManager.talentList;
        // The indices come from NumberUtils.GetIndexRandomNum over the talent list; index must
        // hold at least count entries, and each picked talent gets a level of 1 to 3.
        var index = NumberUtils.GetIndexRandomNum(0,talentList.Count - 1);
        for (int i = 0; i < count; i++)
        {
            result += $"{talentList[index[i]].id}," + UnityEngine.Random.Range(1,4) + ";";
        }

        return result;
    }

    /// <summary>
    /// 终极属性
    /// </summary>
    /// <param name="parts"></param>
    /// <param name="grade"></param>
    private static string AddSkillHandle(int parts,int grade)
    {
        string result = "";
        // Grades above 1 get one ultimate skill id from skillList with a level of 1 to 5; this
        // segment has no trailing ';' and CreateRune does not parse it, so it survives only inside
        // rune.code.
        if (grade > 1)
        {
            result += $"{skillList[UnityEngine.Random.Range(0,skillList.Count)]},"+UnityEngine.Random.Range(1,6);
        }
        return result;
    }

    /// <summary>
    /// 创建一个符文
    /// </summary>
    /// <param name="grade">品质</param>
    /// <param name="parts">部位</param>
    /// <returns></returns>
    public static Rune CreateRune(int grade, int parts)
    {
        // The new rune is built by the same parser that rebuilds a rune from its stored code.
        var code = RuneUtils.CreateRuneCode(grade,parts);
        return CreateRune(code);
    }
    
    /// <summary>
    /// 根据代码转换
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    public static Rune CreateRune(string code)
    {
        // Segment 0 yields id, part and grade, and its trailing comma only adds an empty fourth
        // field that is not read; segments 1 and 2 are split on ';', and the empty strings left by
        // trailing separators are skipped below.
        var strings = code.Split('&');
        var arr = strings[0].Split(';')[0].Split(',');
        var arr1 = strings[1].Split(';');
        var arr2 = strings[2].Split(';');
        //获得唯一ID
        Rune rune = new Rune();
        rune.code = code;
        rune.id = arr[0];
        rune.parts = int.Parse(arr[1]);
        rune.grade = int.Parse(arr[2]);
        foreach (var i in arr1)
        {
            if (i !="")
            {
                var propertyStr = i.Split(',');
                // A third field marks a rate bonus: "attack,0.12,true" becomes
                // SetRoleProperty("attack", 0.12f, true), stored in propertyDictionary as
                // attackRate.
                rune.SetRoleProperty(propertyStr[0], float.Parse(propertyStr[1]), propertyStr.Length > 2);
            }
        }
        foreach (var i in arr2)
        {
            if (i != "")
            {
                var propertyStr = i.Split(',');
                // Talent entries become skill-level bonuses, applied to the role only while the
                // rune is equipped and the skill exists.
                rune.SetSkillPropertyHandle(propertyStr[0],int.Parse(propertyStr[1]));
            }
        }
        return rune;
    }
    
    /// <summary>
    /// 平滑插值
    /// </summary>
    /// <param name="t">当前经过时间</param>
    /// <param name="b">开始值</param>
    /// <param name="c">变化值</param>
    /// <param name="d">持续时间</param>
    /// <returns></returns>
    static float PropertyFloatLinear(float t, float b, float c, float d)
    {
        // Linear interpolation: t 1, b 0, c 10, d 2 gives 5; a d of 0 yields infinity or NaN from
        // float division.
        return c * t / d + b;
    }

    /// <summary>
    /// 获得符文无可避免说明
    /// </summary>
    /// <param name="r"></param>
    /// <returns></returns>
    public static string GetInevitableExplain(Rune r)
    {
        string result = "";
        string SP(float v, string ps)
        {
            // Percent form rounds up: 0.123 becomes 12.3, then 13, shown as "+13%".
            return $"<color=#F8DC00>+{(int)Mathf.Ceil(v * 100)}%</color>  {ps}\n";
        }
        // Raw form prints the float as stored, e.g. 3 for ballLife.
        string S(float v, string ps)
        {
            return $"<color=#F8DC00>+{v}</color>  {ps}\n";
        }
        // A non-empty attribute is shown first as a skill name; CreateRune leaves attribute at its
        // empty default.
        if (r.attribute != "")
        {
            result += SkillManager.GetSkillName(r.attribute) + "\n\n";
        }
        // Each part's fixed attributes are read by indexer, so a rune lacking one throws
        // KeyNotFoundException; unknown parts produce only the skill header.
        if (r.parts == Rune.PARTS1)
        {
            result += SP(r.propertyDictionary["attackRate"], "攻击力");
            result += S(r.propertyDictionary["ballLife"], "弹球次数");
        }else if (r.parts == Rune.PARTS2)
        {
            result += S(r.propertyDictionary["maxMP"], "最大魔法值");
            result += S(r.propertyDictionary["maxHP"], "最大生命值");
        }else if (r.parts == Rune.PARTS3)
        {
            result += SP(r.propertyDictionary["gainGold"], "额外金币");
            result += SP(r.propertyDictionary["gainExp"], "额外经验");
            result += SP(r.propertyDictionary["gainEquip"], "额外装备");
        }
        return result;
    }

    /// <summary>
    /// 获得随机属性说明
    /// </summary>
    /// <param name="r"></param>
    /// <returns></returns>
    public static string GetRandomExplain(Rune r)
    {
        string result = "";
        string SP(float v, string ps)
        {
            return $"<color=#F8DC00>+{(int)Mathf.Ceil(v * 100)}%</color>  {ps}\n";
        }
        string S(float v, string ps)
        {
            return $"<color=#F8DC00>+{v}</color>  {ps}\n";
        }

        // Appends a line only for keys the rune holds; d selects percent formatting via SP or raw
        // value via S.
        void SetP(string v, string e , bool d)
        {
            if (r.propertyDictionary.ContainsKey(v))
                result += (d?SP(r.propertyDictionary[v], e):S(r.propertyDictionary[v], e));
        }
        // This fixed list sets display order and includes the fixed attributes too, so they appear
        // here as well as in GetInevitableExplain.
        SetP("attackRate","攻击力",true);
        SetP("maxHP","最大生命值",false);
        SetP("maxMP","最大魔法值",false);
        SetP("cureHP","生命回复",false);
        SetP("cureMP","魔法回复",false);
        SetP("dodge","闪避",true);
        SetP("attackSpeed","攻击速度",true);
        SetP("moveSpeed","移动速度",true);
        SetP("ballLife","弹球次数",false);
        SetP("bounciness","弹性",false);
        SetP("criticalChance","暴击率",true);
        SetP("criticalDamage","暴击伤害",true);
        SetP("gainGold","额外金币",true);
        SetP("gainExp","额外经验",true);
        SetP("gainEquip","额外装备",true);
        SetP("attackRatePet","宠物攻击力",true);
        SetP("attackSpeedPet","宠物攻击速度",true);
        SetP("ballLifePet","宠物弹球次数",false);
        SetP("criticalChancePet","宠物暴击率",true);
        SetP("criticalDamagePet","宠物暴击伤害",true);
        SetP("reducesCooldown","冷却缩减",true);
        SetP("reducesMPConsume","魔法消耗减少",true);

        result += "\n";
        // After a blank line, each talent bonus lists its level and the skill name from
        // SkillManager.
        foreach (var v in r.skillPropertyDictionary)
        {
            result += $"<color=#F8DC00>+{v.Value}</color> <color=#5CD431>{SkillManager.GetSkillName(v.Key)}</color>技能等级\n";
        }
        return result;
    }

    /// <summary>
    /// 获得差异说明
    /// </summary>
    /// <param name="r1"></param>
    /// <param name="r2"></param>
    /// <returns></returns>
    public static string GetDifferenceExplain(Rune r1,Rune r2)
    {
        string result = ""; 
        // SS compares one key across both runes and returns one colored line or nothing; r picks
        // percent (SP) or raw (S) formatting.
        string SS(string s, string s1,bool r)
        {
            string result = "";
            // With no second rune, r1's values are compared with 0, so every nonzero bonus shows
            // as a gain.
            if (r2 == null)
            {
                if (r1.propertyDictionary.ContainsKey(s))
                    result += r ? SP(r1.propertyDictionary[s],0, s1) : S(r1.propertyDictionary[s],0, s1);
                return result;
            }
            if (r)
            {
                // Keys held by only one rune compare against 0; the three checks are mutually
                // exclusive, and keys held by neither add nothing.
                if (r1.propertyDictionary.ContainsKey(s) && r2.propertyDictionary.ContainsKey(s))
                {
                    result += SP(r1.propertyDictionary[s], r2.propertyDictionary[s], s1);
                }
                if (r1.propertyDictionary.ContainsKey(s) && !r2.propertyDictionary.ContainsKey(s))
                {
                    result += SP(r1.propertyDictionary[s], 0, s1);
                }
                if (!r1.propertyDictionary.ContainsKey(s) && r2.propertyDictionary.ContainsKey(s))
                {
                    result += SP(0, r2.propertyDictionary[s], s1);
                }
            }
            else
            {
                if (r1.propertyDictionary.ContainsKey(s) && r2.propertyDictionary.ContainsKey(s))
                {
                    result += S(r1.propertyDictionary[s], r2.propertyDictionary[s], s1);
                }
                if (r1.propertyDictionary.ContainsKey(s) && !r2.propertyDictionary.ContainsKey(s))
                {
                    result += S(r1.propertyDictionary[s], 0, s1);
                }
                if (!r1.propertyDictionary.ContainsKey(s) && r2.propertyDictionary.ContainsKey(s))
                {
                    result += S(0, r2.propertyDictionary[s],s1);
                }
            }
            return result;
        }
        
        string SP(float v,float v1, string ps)
        {
            // Each side is rounded up to whole percent before subtracting: 0.123 vs 0.101 gives 13
            // - 11, shown as "+2%" in green; a negative gap is red and an equal one adds nothing.
            float value = (int)(Mathf.Ceil(v * 100) - Mathf.Ceil(v1 * 100));
            if (value > 0)
                return $"<color=#67F82E>+{value}% {ps}</color>\n";
            else if (value < 0)
                return $"<color=#F82E35>{value}% {ps}</color>\n";
            else
                return $"";
        }
        string S(float v,float v1, string ps)
        {
            // Raw values subtract directly, e.g. maxMP 120 vs 150 gives -30 in red.
            float value = v - v1;
            if (value > 0)
                return $"<color=#67F82E>+{value} {ps}</color>\n";
            else if (value < 0)
                return $"<color=#F82E35>{value} {ps}</color>\n";
            else
                return $"";
        }

        // "attack" is the non-rate key; generated runes store attack as attackRate, which the next
        // line compares.
        result+=SS("attack","攻击力",false);
        result+=SS($"attackRate","攻击力",true);
        result+=SS("maxHP","最大生命值",false);
        result+=SS("maxMP","最大魔法值",false);
        result+=SS("cureHP","生命回复",false);
        result+=SS("cureMP","魔法回复",false);
        result+=SS("dodge","闪避",true);
        result+=SS("attackSpeed","攻击速度",true);
        result+=SS("moveSpeed","移动速度",true);
        result+=SS("ballLife","弹球次数",false);
        result+=SS("bounciness","弹性",false);
        result+=SS("criticalChance","暴击率",true);
        result+=SS("criticalDamage","暴击伤害",true);
        result+=SS("gainGold","额外金币",true);
        result+=SS("gainExp","额外经验",true);
        result+=SS("gainEquip","额外装备",true);
        result+=SS("attackRatePet","宠物攻击力",true);
        result+=SS("attackSpeedPet","宠物攻击速度",true);
        result+=SS("ballLifePet","宠物弹球次数",false);
        result+=SS("criticalChancePet","宠物暴击率",true);
        result+=SS("criticalDamagePet","宠物暴击伤害",true);
        result+=SS("reducesCooldown","冷却缩减",true);
        result+=SS("reducesMPConsume","魔法消耗减少",true);
        result += "\n";
        return result;
    }
    
}
