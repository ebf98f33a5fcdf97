/*
 * Stronger ice ball skill: raises ice damage and ball life by level, puts a frost buff on every
 * body hit, and when the "pr" check passes adds a separate froze buff lasting "time1".
 * Skill_C001019 and Skill_C001020 inherit its tooltip and hit handler and change only the values
 * set in PropertyHandle.
 */
using UnityEngine;

public class Skill_C001013 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "冰神之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("iceAttack").value.P().T() + "\n球的生命值提高" + level.T() + "\n对攻击目标施加" + Buff.E(BuffEffectType.Frost) + "，持续" + K("time").value.T() + "秒\n有" + K("pr").value.P().T() + "的概率使目标" + Buff.E(BuffEffectType.Froze) + "，持续" + K("time1").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        // Level 1 gives 0.03 + 0.05 = 0.08.
        SetRoleProperty("iceAttack", this.level * 0.03f + 0.05f);
        SetRoleProperty("ballLife", this.level);
        K("pr").baseValue = 0.03f + level * 0.02f;
        K("time").baseValue = 5f;
        K("time1").baseValue = 2f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        Buff frostBuff = new Buff(this, K("time").value);
        // The _frost and _froze suffixes give the two buffs from one hit different ids.
        frostBuff.id = uniqueID + "_" + id + "_frost";
        frostBuff.SetFrost();
        
        data.sufferBody.buffController.AddBuff(frostBuff);

        if (K("pr").value.R())
        {
            Buff frozeBuff = new Buff(this, K("time1").value);
            frozeBuff.id = uniqueID + "_" + id + "_froze";
            frozeBuff.SetFrozen();
            data.sufferBody.buffController.AddBuff(frozeBuff);
        }

    }
}
