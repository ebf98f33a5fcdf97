/*
 * Passes -level × 0.2 to SetRoleProperty for bossDropChancePet1, reaching -1 at the cap of 5.
 * valueTips negates the value, so level 2 builds the tip from 0.4.
 */
using UnityEngine;

public class Skill_A10101 : Skill
{
    public static string Name
    {
        get
        {
            return "首领精良掉落";
        }
    }

    public override string valueTips
    {
        get
        {
            return "boss掉落一星宠物的概率减少" + S((-K("bossDropChancePet1").value).P(100f));
        }
    }

    public override int maxLevel
    {
        get
        {
            return 5;
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("bossDropChancePet1", -level * 0.2f, false);
    }
}
