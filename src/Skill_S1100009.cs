/// <summary>
/// On each OnHurtBody call, acts only when the Pr entry (base 0.1) passes R and the hit carries no
/// buff. It then builds a Buff lasting the Time entry (base 3) and tags it with this skill's id. It
/// sets burning from AttackRate of AttactRate (base 0.5) with second argument 0.5, then adds the
/// buff to the struck body.
/// </summary>
public class Skill_S1100009 : Skill
{
    public static string Name
    {
        get
        {
            return "火焰宝珠";
        }
    }

         public override string valueTips
    {
        get
		{
			return "所有攻击都有" + this.S(this.K("Pr").value.P(100f)) + "的概率触发" + Buff.E(BuffEffectType.Burning) + "，持续" + this.S(this.K("Time").value) + "秒";
        }
    }

         protected override void PropertyHandle()
    {
        this.K("Pr").baseValue = 0.1f;
        this.K("AttactRate").baseValue = 0.5f;
        this.K("Time").baseValue = 3f;
    }

       protected override void OnHurtBody(HurtData data)
    {
        if (this.K("Pr").value.R() && data.buff == null)
        {
            Buff _buff = new Buff(this, K("Time").value);
            _buff.id = this.id;
            _buff.SetBurning(this.AttackRate(this.K("AttactRate").value), 0.5f);
            data.sufferBody.buffController.AddBuff(_buff);
        }
    }
}
