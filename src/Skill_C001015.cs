/// <summary>
/// Top thunder ball skill: thunder damage and attack speed bonuses with steeper level slopes than
/// Skill_C001009, and a 4 s palsy buff on body hits that pass the "pr" check. Skill_C001023 and
/// Skill_C001024 keep its tooltip and hit handler and change only its values.
/// </summary>
public class Skill_C001015 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "雷神之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("thunderAttack").value.P().T() + "\n攻击速度提高" + K("attackSpeed").value.P().T() + "\n有" + K("pr").value.P().T() + "的概率对攻击目标施加" + Buff.E(BuffEffectType.Palsy) + "，持续" + K("time").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3001BallPreb";
        // Level 1 gives 0.03 + 0.05 = 0.08.
        SetRoleProperty("thunderAttack", this.level * 0.03f + 0.05f);
        SetRoleProperty("attackSpeed", this.level * 0.07f, true);
        K("time").baseValue = 4f;
        K("pr").baseValue = 0.07f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        if (K("pr").value.R())
        {
            Buff buff = new Buff(this, K("time").value);
            buff.id = uniqueID + "_" + id;
            buff.SetPalsy();
            data.sufferBody.buffController.AddBuff(buff);
        }
    }
}
