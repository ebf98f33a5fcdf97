/***************************
 * 被动技能
 * 从M1000编号开始
 * 
 * *************************/
using UnityEngine;

/// <summary>
/// 无敌防御
/// </summary>
public class Skill_M100000 :Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "无敌防御"; }
    }
    /// <summary>
    /// 数值提示
    /// </summary>
    public override string valueTips
    {
        get { return "受到伤害时无敌" + S(K("Time").value) + "秒"; }
    }

    /// <summary>
    /// 属性性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 40;
        K("Time").baseValue = 2;
    }

    /// <summary>
    /// 被受伤响应方法
    /// </summary>
    /// <param name="data">受伤数据</param>
    protected override void OnSelfInjured(HurtData data)
    {
        // isCooling is set by hand here; the K_Cooldown of 40 is presumably what clears it later.
        if(!isCooling)
        {
            // Becomes invincible for Time seconds, 2 at base, from a hit taken while the skill is
            // not cooling down.
            Buff buff = new Buff(this, K("Time").value) {id = uniqueID + "_" + id };
            buff.SetInvincibility();
            role.buffController.AddBuff(buff);
            isCooling = true;
        }
    }
}
