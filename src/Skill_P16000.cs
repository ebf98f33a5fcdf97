/*
 * An auto-used skill with a cooldown base of 8. It picks one pet at random from the player's pet
 * list and applies an attack buff to it.
 */
using UnityEngine;

public class Skill_P16000 : Skill
{
    public static string Name
    {
        get
        {
            return "攻击祝福";
        }
    }

    public override string valueTips
    {
        get
        {
            return "给随机宠物攻击祝福，" + SE.attackBuff.tip;
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 8;
        // The second argument is 0.1 plus 0.1 per level, so level 2 gives 0.3.
        SE.attackBuff.Init(10, level * 0.1f + 0.1f, 0, 0);
    }

    protected override void UseHandle()
    {
        // The int overload of Random.Range excludes its maximum, so the index runs from 0 to Count
        // - 1.
        Pet pet = PlayerManager.Instance.petList[Random.Range(0, PlayerManager.Instance.petList.Count)];
        SE.attackBuff.Use(pet);
    }
}
