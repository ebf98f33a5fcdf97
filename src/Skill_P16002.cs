/*
 * An auto-used skill with a cooldown base of 8. It picks one pet at random from the player's pet
 * list and applies an attack speed buff to it.
 */
using UnityEngine;

public class Skill_P16002 : Skill
{
    public static string Name
    {
        get
        {
            return "风之祝福";
        }
    }

    public override string valueTips
    {
        get
        {
            return "给随机宠物风之祝福，" + SE.attackSpeedBuff.tip;
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 8;
        // The second argument is 0.3 plus 0.1 per level, so level 2 gives 0.5.
        SE.attackSpeedBuff.Init(10, level * 0.1f + 0.3f);
    }

    protected override void UseHandle()
    {
        // The max is exclusive, so the index stays between 0 and Count - 1.
        Pet pet = PlayerManager.Instance.petList[Random.Range(0, PlayerManager.Instance.petList.Count)];
        SE.attackSpeedBuff.Use(pet);
    }
}
