/*
 * A grade-3 halo skill that raises the role's own attack and attack speed by 6 percent. Through
 * the halo, it also gives buff controllers a timed buff that raises AttackRate and attackSpeed by
 * a level-chosen amount. UpdateBuff builds a new buff lasting delTime on each call and hands it to
 * the given controller.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_30005 : HaloSkill
{
    public static string Name { get { return "驰骋疆场"; } }
    public override string valueTips { get { return "增加宠物伤害" + S(K("AttackRate").value.P()) + "及攻击速度" + S(K("attackSpeed").value.P()) + "，主角小鸡增加该效果的" + S(K("attackSpeed").value.P()); } }
    public override int grade { get { return 3; } }
    protected override void PropertyHandle()
    {
        SetRoleProperty("attack", 0.06f, true);
        SetRoleProperty("attackSpeed", 0.06f, true);
        K("AttackRate").baseValueLevelList.Adds(0.2f, 0.4f, 0.8f);
        K("attackSpeed").baseValueLevelList.Adds(0.2f, 0.4f, 0.8f);
        K(haloType).baseValue = 3;
        // This runs after haloType and the other values are set, so anything the base does with
        // them sees the values written here.
        base.PropertyHandle();
    }
    protected override void UpdateBuff(BuffController buffController)
    {
        haloBuff = new Buff(this, delTime);
        haloBuff.id = uniqueID + "_" + id;
        haloBuff.SetProperty("AttackRate", K("AttackRate").value, true);
        haloBuff.SetProperty("attackSpeed", K("attackSpeed").value, true);
        buffController.AddBuff(haloBuff);
    }
}
