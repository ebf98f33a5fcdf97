/// <summary>
/// Ball skill that raises the role's ice damage bonus by level and, on every body hit, adds a frost
/// buff to the struck body lasting the "time" value. PropertyHandle sets the values that valueTips
/// and OnHurtBody read.
/// </summary>
public class Skill_C001001 : BallSkill
{
    new public static string Name
    {
        get
        {
            return "冰霜之力";
        }
    }
    public override string valueTips
    {
        get
        {
            return hurtElement.E + "伤害提高" + K("iceAttack").value.P().T() + "\n对攻击目标施加" + Buff.E(BuffEffectType.Frost) + "，持续" + K("time").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        // The bonus is level*0.02+0.03, so level 1 gives 0.05.
        SetRoleProperty("iceAttack", this.level * 0.02f + 0.03f);
        K("time").baseValue = 5f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        Buff buff = new Buff(this, K("time").value);
        buff.id = uniqueID + "_" + id;
        buff.SetFrost();
        data.sufferBody.buffController.AddBuff(buff);

    }


}
