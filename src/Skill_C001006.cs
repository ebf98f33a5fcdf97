public class Skill_C001006 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "大地之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("physicalAttack").value.P().T() + "\n有" + S(K("pr").value.P()) + "概率击退敌人";
        }
    }

    protected override void PropertyHandle()
    {
        SetRoleProperty("physicalAttack", this.level * 0.02f + 0.03f);
        // This chance is set and shown in the tooltip, and the hit below rolls against it.
        K("pr").baseValue = 0.03f + level * 0.02f;
        K("time").baseValue = 5f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        // The knock-back is added for 5 s when the pr roll succeeds. The _repel suffix keeps it
        // apart from other buffs from this skill.
        if (!K("pr").value.R())
            return;
        Buff buff = new Buff(this, K("time").value);
        buff.id = uniqueID + "_" + id + "_repel";
        buff.SetRepel(2);
        data.sufferBody.buffController.AddBuff(buff);

    }
}
