/*
 * Raises split count, attack and life over Skill_C006002, lowers crit chance, and re-initializes
 * SE.split.
 */
using UnityEngine;

//霰弹III
public class Skill_C006003 : Skill_C006002
{

    public new static string Name { get { return "霰弹III"; } }

    protected override void PropertyHandle() {
        base.PropertyHandle();

        K("count1").baseValue = 5f + level;
        K("attack1").baseValue = level * 0.1f + 0.9f;
        K("criticalChance1").baseValue = 0.1f;
        K("criticalDamage1").baseValue = 0.3f;
        // Level 0 passes a life of 0, and level 3 passes a life of 3.
        K("life1").baseValue = level;
        SE.split.Init((int)K("count1").value, K("attack1").value, K("criticalChance1").value, K("criticalDamage1").value, (int)K("life1").value);
    }

}
