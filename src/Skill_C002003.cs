/*
 * Adds critical hits to the boom: after the whole parent setup it calls SE.boom.Init again with a
 * 0.12 critical chance and critical damage of 0.5 at level 1.
 */
using UnityEngine;
public class Skill_C002003 : Skill_C002002
{
    new public static string Name
    {
        get
        {
            return "爆裂遗言";
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        K("criticalChance").baseValue = 0.12f;
        K("criticalDamage").baseValue = 0.2f * level + 0.3f;

        SE.boom.Init(K("boomRadius").value, K("boomAttack").value, K("criticalChance").value, K("criticalDamage").value);
    }


}
