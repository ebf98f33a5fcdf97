/// <summary>
/// Fire counterpart of Skill_C001001: raises the role's fire damage bonus by level and puts a
/// burning buff on every body hit.
/// </summary>
public class Skill_C001002 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "火焰之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("fireAttack").value.P().T() + "\n对攻击目标施加" + Buff.E(BuffEffectType.Burning) + "，持续" + K("time").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3002BallPreb";
        SetRoleProperty("fireAttack", this.level * 0.02f + 0.03f);
        K("time").baseValue = 5f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        Buff buff = new Buff(this, K("time").value);
        buff.id = uniqueID + "_" + id;
        // The buff as a whole ends after the "time" value, based at 5; the burn itself is
        // configured from AttackRate(0.2f) and 0.5f.
        buff.SetBurning(AttackRate(0.2f), 0.5f);
        data.sufferBody.buffController.AddBuff(buff);

    }
}
