/** E1020-E1099 捕获
 *
 **/
using System.Collections.Generic;
using DG.Tweening;
using System;
using UnityEngine;

/// <summary>
/// 随机获得一个3星宠物
/// </summary>
public class Skill_E1020_2 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "随机获得1个3星宠物"; }
    }
    public override string valueTips
    {
        get { return "随机获得1个3星宠物"; }
    }
    protected override void  PropertyHandle()
    {
        disposable = true;
    }
    /// <summary>
    /// 使用技能
    /// </summary>
    protected override void UseHandle()
    {
        // Random.Range with int arguments excludes its upper bound, so the index runs from 0 to
        // Count-1. An empty list makes it Range(0,0), which returns 0, so list[0] throws.
        List<string> list = PetManager.GetPetList(3);
        Singleton<PlayerManager>.Instance.AddPet(list[UnityEngine.Random.Range(0, list.Count)], 1);
    }
}

/// <summary>
/// 随机获得2个1星宠物
/// </summary>
public class Skill_E1021_1 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "随机获得2个1星宠物"; }
    }
    public override string valueTips
    {
        get { return "随机获得2个1星宠物"; }
    }
    protected override void PropertyHandle()
    {
        disposable = true;
    }
    /// <summary>
    /// 使用技能
    /// </summary>
    protected override void UseHandle()
    {
        List<string> list = PetManager.GetPetList(1);
        // Each pass draws its own index, so the same 1-star pet can be added twice.
        for (int i = 0; i < 2; i++)
        {
            Singleton<PlayerManager>.Instance.AddPet(list[UnityEngine.Random.Range(0, list.Count)], 1);
        }
    }
}

/// <summary>
/// 随机获得2个1级1星技能
/// </summary>
public class Skill_E1021_2 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "随机获得2个1级1星技能"; }
    }
    public override string valueTips
    {
        get { return "随机获得2个1级1星技能"; }
    }
    protected override void PropertyHandle()
    {
        disposable = true;
    }
    /// <summary>
    /// 使用技能
    /// </summary>
    protected override void UseHandle()
    {      
        // Both skills are collected first and then handed over in one AddTodoSkill call, not added
        // one at a time.
        List<Skill> list = new List<Skill>();
        for (int i = 0; i < 2; i++)
        {
            // Each of the two draws is independent over card1List, so the same id can come up
            // twice. An empty card1List fails at the indexer.
            string id = SkillManager.card1List[UnityEngine.Random.Range(0, SkillManager.card1List.Count)];
            // The 1 passed with each drawn id matches the 1-level promise in the name and tooltip.
            list.Add(SkillManager.GetSkill(id, 1));
        }
        Singleton<PlayerManager>.Instance.AddTodoSkill(list);
    }
}
