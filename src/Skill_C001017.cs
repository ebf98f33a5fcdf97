/// <summary>
/// Top physical ball skill: physical damage and ball life bonuses, and on body hits two independent
/// "pr" checks, one adding a repel buff that also lowers the target's defense, the other a stun
/// buff for "time1". Skill_C001025 and Skill_C001026 reuse this hit code with their own values.
/// </summary>
public class Skill_C001017 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "土神之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("physicalAttack").value.P().T() + "\n有" + S(K("pr").value.P()) + "概率对敌人造成" + Buff.E(BuffEffectType.Repel) + "\n有" + S(K("pr").value.P()) + "概率对敌人造成" + Buff.E(BuffEffectType.Stun) +"\n使目标护甲" + K("defense").value.T();
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalAttack", this.level * 0.03f + 0.05f);
        SetRoleProperty("ballLife", this.level);
        K("pr").baseValue = 0.03f + level * 0.02f;
        K("time").baseValue = 5f;
        K("time1").baseValue = 2f;
        // Negative and falling 1 per level: level 2 gives -3, carried to the target by the repel
        // buff through SetDefense.
        K("defense").baseValue = -this.level - 1;
    }

    protected override void OnHurtBody(HurtData data)
    {
        if (K("pr").value.R())
        {
            Buff repelBuff = new Buff(this, K("time").value);
            repelBuff.id = uniqueID + "_" + id + "_repel";
            repelBuff.SetRepel(2);
            repelBuff.SetDefense(K("defense").value);
            data.sufferBody.buffController.AddBuff(repelBuff);
        }
        // A second, separate check, so one hit can add neither, either or both buffs.
        if (K("pr").value.R())
        {
            Buff stanBuff = new Buff(this, K("time1").value);
            stanBuff.id = uniqueID + "_" + id + "_Stun";
            stanBuff.SetStun();
            data.sufferBody.buffController.AddBuff(stanBuff);
        }

    }

}
