/// <summary>
/// Fire ball skill adding level-scaled fire damage and critical damage bonuses and a burning buff
/// on every body hit; Skill_C001014 derives from it.
/// </summary>
public class Skill_C001008 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "烈焰之力";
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
        SetRoleProperty("fireAttack", this.level * 0.02f + 0.03f);
        // Critical damage grows 0.2 per level with no base, so level 3 gives 0.6; the trailing
        // true is passed as for maxHP and attackSpeed elsewhere.
        SetRoleProperty("criticalDamage", this.level * 0.2f,true);
        K("time").baseValue = 5f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        Buff buff = new Buff(this, K("time").value);
        buff.id = uniqueID + "_" + id;
        buff.SetBurning(AttackRate(0.2f), 0.5f);
        data.sufferBody.buffController.AddBuff(buff);

    }
}
