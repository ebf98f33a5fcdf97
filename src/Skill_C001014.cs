/// <summary>
/// Upper tier of Skill_C001008 that overrides every member with higher numbers: larger fire and
/// critical damage bonuses, a 10 s burn and AttackRate(0.3f) instead of 0.2f. It calls neither the
/// base PropertyHandle nor the base OnHurtBody.
/// </summary>
public class Skill_C001014 : Skill_C001008
{
    new public static string Name
    {
        get
        {
            return "火神之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("fireAttack").value.P().T() + "\n暴击伤害提高" + K("criticalDamage").value.P().T() + "\n对攻击目标施加" + Buff.E(BuffEffectType.Burning) + "，持续" + K("time").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
        SetRoleProperty("fireAttack", level * 0.03f + 0.05f);
        // Critical damage grows 0.4 per level, so level 2 gives 0.8.
        SetRoleProperty("criticalDamage", level * 0.4f, true);
        K("time").baseValue = 10f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        Buff buff = new Buff(this, K("time").value);
        buff.id = uniqueID + "_" + id;
        buff.SetBurning(AttackRate(0.3f), 0.5f);
        data.sufferBody.buffController.AddBuff(buff);

    }
}
