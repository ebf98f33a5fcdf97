/// <summary>
/// Thunder ball skill that raises the role's thunder damage bonus by level and, only on body hits
/// where the "pr" check passes, adds a palsy buff lasting the "time" value.
/// </summary>
public class Skill_C001003 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "闪电之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("thunderAttack").value.P().T() + "\n有" + K("pr").value.P().T() + "的概率对攻击目标施加" + Buff.E(BuffEffectType.Palsy) + "，持续" + K("time").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3001BallPreb";
        SetRoleProperty("thunderAttack", this.level * 0.02f + 0.03f);
        K("time").baseValue = 2f;
        // The palsy chance base is fixed at 0.05 and does not grow with level, unlike the damage
        // bonus.
        K("pr").baseValue = 0.05f;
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
