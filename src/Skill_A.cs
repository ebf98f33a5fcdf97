/*
 * Defines level-scaled skills that change a run's setup. Each PropertyHandle derives its numbers
 * from level, either through SetRoleProperty or by writing K("Count").baseValue. valueTips reads
 * the same key back through K for display. Two classes also subscribe to MissionManager phase
 * events in Init. On each event they draw ids from a static pool with replacement, so the same
 * skill or pet can be granted more than once in one event.
 */
using System;
using DG.Tweening;
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;


/// <summary>
/// 怪物精良掉落
/// </summary>
public class Skill_A10102 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "怪物精良掉落"; } }
    //=================程序属性====================
    public override string valueTips { get { return "普通怪物掉落一星宠物的概率减少" + S(Extension.P(K("monsterDropChancePet").value, 100f)); } }
    
    public override int maxLevel { get { return 5; } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Scales linearly and negatively with level: level 1 passes -0.2 and level 5 passes -1.0.
        // The tooltip reads K with the same key, so it shows whatever value ends up stored there.
        SetRoleProperty("monsterDropChancePet", -level * 0.2f, false);

    }

    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 每次开局随机获得X个技能
/// </summary>
public class Skill_A10200 : Skill
{
    #region 程序属性
    public static string Name { get { return "每次开局随机获得X个技能"; } }
    #endregion
    #region 公开属性
    public override string valueTips { get { return "每次开局随机获得" + S(K("Count").value) + "个技能"; } }
    public override int maxLevel { get { return 3; } }

    #endregion

    #region 私有属性
    #endregion



    public override void Init()
    {
        MissionManager.Instance.onPhaseInheritSkill.AddListener((value) =>
        {
            // The int counter is compared with a float, so a fractional count rounds up: a value
            // of 2.5 runs the loop for i = 0, 1 and 2.
            for (int i = 0; i < K("Count").value; i++)
            {
                // Random.Range with int bounds excludes the upper bound, so the index stays in
                // 0..Count-1. card1List must not be empty when the event fires, because Range(0,
                // 0) returns 0 and indexing an empty list throws.
                string id = SkillManager.card1List[UnityEngine.Random.Range(0, SkillManager.card1List.Count)];
                PlayerManager.Instance.player.skillCardController.AddSkill(id, 1, -1);
            }
        });
    }
    #region Unity生命周期
    #endregion

    #region 公开方法
    protected override void PropertyHandle()
    {
        // The count equals the level, so level 3 grants three random skills on every
        // onPhaseInheritSkill event.
        K("Count").baseValue = level;
    }
    #endregion

    #region 私有方法

    #endregion

}

/// <summary>
/// 开局宠物
/// </summary>
public class Skill_A10201 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "开局宠物"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每次开局随机获得" + S(K("Count").value) + "个1星宠物"; } }
    
    public override int maxLevel { get { return 3; } }



    //=================公开方法=====================
    #region
    public override void Init()
    {
        MissionManager.Instance.onPhasePrewar.AddListener((value) =>
        {
            for (int i = 0; i < K("Count").value; i++)
            {
                // Same draw as the skill version: independent picks from pet1s, with the exclusive
                // upper bound, so duplicates are possible. The list must not be empty.
                string id = PetManager.pet1s[UnityEngine.Random.Range(0, PetManager.pet1s.Count)];
                PlayerManager.Instance.AddPet(id, 1);
            }
        });
    }
    protected override void PropertyHandle()
    {
        // One random 1-star pet per level for each onPhasePrewar event.
        K("Count").baseValue = level;
    }

    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 可继承宠物增加
/// </summary>
public class Skill_A10300 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "可继承宠物增加"; } }
    //=================程序属性====================
    public override string valueTips { get { return "可继承的宠物增加" + S(K("petInheritCount").value) + "个"; } }

    public override int maxLevel { get { return 2; } }


    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Adds one inheritable pet per level, so level 2 passes 2.
        SetRoleProperty("petInheritCount", level, false);

    }
    #endregion

    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 可继承技能增加
/// </summary>
public class Skill_A10301 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "可继承技能增加"; } }
    //=================程序属性====================
    public override string valueTips { get { return "可继承的技能增加" + S(K("skillInheritCount").value) + "个"; } }

    public override int maxLevel { get { return 2; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Adds one inheritable skill per level, so level 2 passes 2.
        SetRoleProperty("skillInheritCount", level, false);

    }

    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
