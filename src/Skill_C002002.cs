/*
 * Adds a fire blast to the boom: after the base setup it initialises SE.fireBlast, and BoomHit,
 * given the bodies the boom hit, applies the blast to each body whose "blastPr" check passes.
 */
using System.Collections.Generic;
using UnityEngine;
public class Skill_C002002 : Skill_C002001
{
    new public static string Name
    {
        get
        {
            return "火葬遗言";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n" + K("blastPr").value.P().T() + SE.fireBlast.tip;
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        K("blastEffect").baseValue = 0.1f * level + 0.1f;
        K("blastTime").baseValue = 3;
        K("blastPr").baseValue = 0.15f;
        // blastAttack is 0, so the blast is set up with no attack value; blastEffect grows 0.1 per
        // level, 0.2 at level 1.
        K("blastAttack").baseValue = 0;
        SE.fireBlast.Init(K("blastAttack").value, K("blastTime").value, K("blastEffect").value, 0.5f);
    }

    protected override void BoomHit(List<Body> list)
    {
        foreach (var item in list)
        {
            if (K("blastPr").value.R()) SE.fireBlast.Use(item);
        }
    }


}
