/*
 * Each hit on a body gives that body one buff per skill instance and grows it. The buff raises the
 * body's "sufferAttack" property by the level's SufferAttackBuff value. The first hit creates the
 * buff and every later hit adds to the stored amount.
 */
using UnityEngine;

public class Skill_30015 : BallSkill
{
    public static new string Name { get { return "怒意"; } }

    public override string simpleTips
    {
        get { return "触碰到破碎出多个碎片,当球破碎时有一定几率分裂出多个球"; }
    }

    public override string valueTips
    {
        get { return "怪物每次被攻击时，该怪物额外受到伤害增加" + S(K("SufferAttackBuff").value.P()) + "，直至怪物死亡。"; }
    }

    public override int grade { get { return 3; } }

    public override int maxLevel { get { return 3; } }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        // Three per-level entries, matching maxLevel 3.
        K("SufferAttackBuff").baseValueLevelList.Adds(0.02f, 0.03f, 0.04f);
        K(K_BallHitPR).baseValue = 1;
    }

    protected override void OnHurtBody(HurtData data)
    {
        // The lookup key uniqueID_id is the same id given to the new buff below, so repeated hits
        // find and extend one buff instead of adding separate ones.
        Buff buff = data.sufferBody.role.buffController.GetBuff(uniqueID + "_" + id);
        if (buff == null)
        {
            // The 9999 duration is far longer than the other buff durations in these skills (3 to
            // 5).
            buff = new Buff(this, 9999);
            buff.id = uniqueID + "_" + id;
            buff.SetProperty("sufferAttack", K("SufferAttackBuff").value, false);
            data.sufferBody.buffController.AddBuff(buff);
        }
        else
        {
            // Example: with a per-hit value of 0.03, three hits store 0.03, 0.06 and then 0.09.
            buff.SetProperty("sufferAttack", buff.GetProperty("sufferAttack") + K("SufferAttackBuff").value, false);
        }
    }
}
