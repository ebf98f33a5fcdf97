/*
 * Tunes Skill_C002003's boom and fire blast. PropertyHandle runs the base setup, then assigns new
 * values and re-initializes SE.boom and SE.fireBlast with them.
 */
using UnityEngine;

public class Skill_C002005 : Skill_C002003
{
    public new static string Name { get { return "魔焰遗言"; } }
    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // Level 2 gives 0.7, and blastAttack at level 2 is 0.35.
        K("blastEffect").baseValue = level * 0.1f + 0.5f;
        K("blastTime").baseValue = 3f;
        K("blastAttack").baseValue = level * 0.1f + 0.15f;
        K("criticalChance").baseValue = 0f;
        K("criticalDamage").baseValue = 0f;
        SE.boom.Init(K("boomRadius").value, K("boomAttack").value, K("criticalChance").value, K("criticalDamage").value);

        SE.fireBlast.Init(K("blastAttack").value, K("blastTime").value, K("blastEffect").value, 0.5f);
    }
}
