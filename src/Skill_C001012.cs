/// <summary>
/// Physical ball skill adding physical damage and ball life bonuses; each body hit puts a repel
/// buff on the target and, when the "pr" check passes, a stun buff for the shorter "time1" value.
/// The two buffs carry distinct id suffixes.
/// </summary>
public class Skill_C001012 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "岩石之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("physicalAttack").value.P().T() + "\n有" + S(K("pr").value.P()) + "概率对敌人造成" + Buff.E(BuffEffectType.Repel) + "\n有" + S(K("pr").value.P()) + "概率对敌人造成" + Buff.E(BuffEffectType.Stun);
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalAttack", this.level * 0.02f + 0.03f);
        SetRoleProperty("ballLife", this.level);
        // The chance grows by level: level 2 gives 0.03 + 0.04 = 0.07.
        K("pr").baseValue = 0.03f + level * 0.02f;
        K("time").baseValue = 5f;
        K("time1").baseValue = 2f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        // Repel is not gated by any check here; only the stun below depends on "pr".
        Buff repelBuff = new Buff(this, K("time").value);
        repelBuff.id = uniqueID + "_" + id + "_repel";
        repelBuff.SetRepel(2);
        data.sufferBody.buffController.AddBuff(repelBuff);
        if (K("pr").value.R()) {
            Buff stanBuff = new Buff(this, K("time1").value);
            stanBuff.id = uniqueID + "_" + id + "_Stun";
            stanBuff.SetStun();
            data.sufferBody.buffController.AddBuff(stanBuff);
        }

    }

}
