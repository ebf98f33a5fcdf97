/*
 * Keeps a fixed roster of heroes and copies the player's current level and experience onto the
 * selected hero. The constructor fills the roster and then subscribes to PlayerManager's level and
 * experience events, so PlayerManager must be reachable when this singleton is first built. Each
 * Hero works out its free talent points from its level, extra grants and the points spent in the
 * shared skill talent controller. It saves and loads its state as a JSON string built from HeroVO.
 */
using System.Collections.Generic;
using UnityEngine;
public class HeroManager : Singleton<HeroManager>
{
    public List<Hero> heroList = new List<Hero>();
    public HeroManager() { InitHero(); InitEvent(); }
    private void InitHero() 
    {
        // Only the second hero gets skill ids and unlock levels; the first keeps skillId and
        // skillLevel null.
        Hero hero_1=new Hero();
        hero_1.id = "1";
        hero_1.name = "小白鸡";
        heroList.Add(hero_1);
        Hero hero_2 = new Hero();
        hero_2.id = "2";
        hero_2.name = "小红鸡";
        hero_2.skillId = new string[] { "H2001", "H2002", "H2006", "H2007" };
        hero_2.skillLevel = new int[]{ 1,5,10,15 };
        heroList.Add(hero_2);
    }

    private void InitEvent() 
    {
        Singleton<PlayerManager>.Instance.onExpChange.AddListener(UpdateHeroExp);
        Singleton<PlayerManager>.Instance.onLevelChange.AddListener(UpdateHeroLevel);
    }

    private void UpdateHeroLevel()
    {
        // The hero is looked up by the player's heroID each time the event fires; GetHero returns
        // null when no id matches.
        GetHero(Singleton<PlayerManager>.Instance.player.heroID).level=Singleton<PlayerManager>.Instance.player.level;
    }

    private void UpdateHeroExp() 
    {
        GetHero(Singleton<PlayerManager>.Instance.player.heroID).exp = Singleton<PlayerManager>.Instance.player.exp.ToString();
    }

    public Hero GetHero(string id) 
    {
        foreach (var item in heroList)
        {
            if (item.id == id)
            {
                return item;
            }
        }
        return null;
    }
}
public class Hero 
{
    public string id;
    public string explain;
    public string name;
    public string[] skillId;
    public int[] skillLevel;
    /// <summary>
    /// 默认点亮的天赋
    /// </summary>
    public List<string> canSkillId;

    public int level = 1;
    public string exp;
    /// <summary>
    /// Free points are talentMax minus what is spent. For example, level 20 with 2 extra gives 6 +
    /// 2 = 8, and with 5 spent, 3 remain.
    /// </summary>
    public int talentCount 
    {
        get 
        {
            return talentMax - useTalentCount;
        }
    } 
    /// <summary>
    /// 额外获得的
    /// </summary>
    public int talentCountExtra;
    /// <summary>
    /// 总共能获得的
    /// </summary>
    public int talentMax 
    {
        get 
        {
            return talentCountLevel + talentCountExtra;
        }
    }
    public int talentCountLevel 
    {
        get 
        {
            // Talent points come only from levels above 14: level 20 gives 6, and levels below 14
            // give none.
            return Mathf.Max(0, level - 14);
        }
    }
    public void AddTalentCount(int value) 
    {
        talentCountExtra += value;
    }
    public int useTalentCount 
    {
        get 
        {
            int value = 0;
            // Spent points are summed over the player's shared skill talent controller, not per
            // hero, so every Hero reports the same spent total.
            foreach (var item in Singleton<PlayerManager>.Instance.skillTalentController.skillList)
            {
                value += item.levelOriginal;
            }
            return value;
        }
    }
    public string skillCode = "";
    public string code
    {
        get
        {
            HeroVO heroVO = new HeroVO();
            heroVO.id = id;
            heroVO.level = level;
            heroVO.exp = exp;
            heroVO.talentCountExtra = talentCountExtra;
            heroVO.skill = Singleton<PlayerManager>.Instance.skillTalentController.Code;
            return JsonUtility.ToJson(heroVO);
        }
        set
        {
            // Loading only stores the skill string in skillCode; nothing here applies it to the
            // talent controller.
            HeroVO heroVO = JsonUtility.FromJson<HeroVO>(value);
            id = heroVO.id;
            level = heroVO.level;
            exp = heroVO.exp;
            talentCountExtra = heroVO.talentCountExtra;
            skillCode = heroVO.skill;
        }
    }
}
