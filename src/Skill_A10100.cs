/*
 * Passes level × 0.0001 to SetRoleProperty for monsterDropChancePet, reaching 0.0005 at the cap of
 * 5; valueTips is built from the current monsterDropChancePet value.
 */
using UnityEngine;

public class Skill_A10100 : Skill
{
    public static string Name
    {
        get
        {
            return "怪物更多掉落";
        }
    }

    public override string valueTips
    {
        get
        {
            return "普通怪物掉落宠物的概率增加" + S(K("monsterDropChancePet").value.P(100f));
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
        SetRoleProperty("monsterDropChancePet", level * 0.0001f, false);
    }
}
