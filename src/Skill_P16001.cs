/*
 * An auto-used skill with a cooldown base of 8. It picks one pet at random from the player's pet
 * list and applies a defense buff to it.
 */
using UnityEngine;

public class Skill_P16001 : Skill
{
    public static string Name
    {
        get
        {
            return "防御祝福";
        }
    }

    public override string valueTips
    {
        get
        {
            return "给随机宠物防御祝福，" + SE.defenseBuff.tip;
        }
    }

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 8;
        // The second argument is twice the level plus 3, so level 1 gives 5.
        SE.defenseBuff.Init(10, level * 2 + 3);
    }

    protected override void UseHandle()
    {
        // The max is exclusive, so any index in the list can be drawn and none past the end.
        Pet pet = PlayerManager.Instance.petList[Random.Range(0, PlayerManager.Instance.petList.Count)];
        SE.defenseBuff.Use(pet);
    }
}
