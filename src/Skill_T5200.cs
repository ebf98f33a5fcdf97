/*
 * Defines two defensive skills. One is auto-used on a 10 second cooldown and adds shield layers to
 * the role's main body. The other intercepts OnSelfDying to survive a lethal hit once per
 * cooldown.
 */
using System.Numerics;
using UnityEngine;

public class Skill_T5200 : Skill
{
    public static string Name { get { return "免伤盾"; } }

    public override string valueTips
    {
        get
        {
            return "每" + S(K("Cooldown").value) + "秒添加" + S(K("Shield").value) + "层防护罩,抵挡一次攻击";
        }
    }
    public override int maxLevel { get { return 1; } }
    protected override void PropertyHandle()
    {
        autoUse = true;
        K("Shield").baseValue = 1;
        K("Cooldown").baseValue = 10;
    }
    protected override void UseHandle()
    {
        Debug.Log("Skill_T5200  " + 1);
        // The cast truncates the Shield value, so a value of 1 adds exactly one layer per use.
        role.mainBody.shield += (int)K("Shield").value;
    }
}

public class Skill_T5201 : Skill
{
    public static string Name { get { return "濒死"; } }

    public override string valueTips
    {
        get
        {
            return "当受到致命攻击时避免死亡并回复至" + S(K("life").value.P()) + "最大生命值,冷却时间" + S(K("Cooldown").value) + "秒";
        }
    }
    public override int maxLevel { get { return 1; } }
    protected override void PropertyHandle()
    {
        autoUse = true;
        K("life").baseValue = 1;
        K("Cooldown").baseValue = 120;
    }
    protected override void OnSelfDying(HurtData data)
    {
        if (!isCooling)
        {
            // The lethal hit's damage is cut to one less than current HP, and HP is then set to a
            // quarter of hpMax. isCooling then blocks any further rescue until the cooldown ends.
            data.attack = data.sufferBody.hp - 1;
            data.sufferBody.SetHP(data.sufferBody.hpMax.Multiply(0.25f));
            isCooling = true;
        }
    }
}
