/// <summary>
/// Thunder ball skill adding thunder damage and attack speed bonuses scaled by level and, when the
/// "pr" check passes on a body hit, a palsy buff lasting the "time" value.
/// </summary>
public class Skill_C001009 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "雷电之力";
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
        SetRoleProperty("thunderAttack", this.level * 0.02f + 0.03f);
        SetRoleProperty("attackSpeed", this.level * 0.05f,true);
        K("time").baseValue = 3f;
        // Compared with Skill_C001003, palsy lasts 3 s instead of 2 and the chance base is 0.06;
        // neither scales with level.
        K("pr").baseValue = 0.06f;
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
