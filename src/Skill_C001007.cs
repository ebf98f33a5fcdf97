/// <summary>
/// Ice ball skill like Skill_C001001 plus a ball life bonus equal to level; every body hit adds a
/// frost buff lasting the "time" value.
/// </summary>
public class Skill_C001007 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "寒冰之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("iceAttack").value.P().T() + "\n球的生命值提高" + level.T() + "\n对攻击目标施加" + Buff.E(BuffEffectType.Frost) + "，持续" + K("time").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        SetRoleProperty("iceAttack", this.level * 0.02f + 0.03f);
        SetRoleProperty("ballLife", this.level);
        K("time").baseValue = 5f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        Buff buff = new Buff(this, K("time").value);
        // The id joins uniqueID and id, so it is the same on every hit from this skill instance.
        buff.id = uniqueID + "_" + id;
        buff.SetFrost();
        data.sufferBody.buffController.AddBuff(buff);

    }


}
