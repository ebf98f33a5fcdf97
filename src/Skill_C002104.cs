/*
 * Adds a lasting fire area to the boom: sets up SE.rect with size, duration, interval and attack
 * values, and BoomUse places it at the point where the boom was used.
 */
using UnityEngine;
public class Skill_C002104 : Skill_C002103
{
    new public static string Name
    {
        get
        {
            return "炼狱火海";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n形成持续火焰，" + SE.rect.tip;
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        K("rectattack").baseValue = level * 0.1f + 0.1f;
        K("rectwidth").baseValue = 8;
        K("rectheight").baseValue = 8;
        K("rectinterval").baseValue = 0.5f;
        K("rectcontinueTime").baseValue = 5;
        // Init takes width, height, continueTime, interval and attack in that order: an 8 by 8
        // area lasting 5 with interval 0.5, and attack 0.2 at level 1.
        SE.rect.Init(K("rectwidth").value, K("rectheight").value, K("rectcontinueTime").value, K("rectinterval").value, K("rectattack").value);
        SE.rect.effectObject = Effect.FireSea;
    }

    protected override void BoomUse(Vector2 v)
    {
        SE.rect.Use(v);

    }

}
