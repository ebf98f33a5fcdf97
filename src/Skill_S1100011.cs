/// <summary>
/// On each OnHurtBody call, acts only when the Pr entry (base 0.1) passes R and the hit carries no
/// buff. It then builds a Buff lasting the Time entry (base 3), tags it with this skill's id, calls
/// SetPalsy and adds it to the struck body.
/// </summary>
public class Skill_S1100011 : Skill
{
    public static string Name
    {
        get
        {
            return "雷电宝珠";
        }
    }

         public override string valueTips
    {
        get
		{
			return "所有攻击都有" + this.S(this.K("Pr").value.P(100f)) + "的概率触发" + this.S(this.K("Time").value) + "秒的" + Buff.E(BuffEffectType.Palsy);
        }
    }

         protected override void PropertyHandle()
    {
        this.K("Pr").baseValue = 0.1f;
        this.K("Time").baseValue = 3f;
    }

       protected override void OnHurtBody(HurtData data)
    {
        if (this.K("Pr").value.R() && data.buff == null)
        {
            Buff _buff = new Buff(this, K("Time").value);
            _buff.id = this.id;
            _buff.SetPalsy();
            data.sufferBody.buffController.AddBuff(_buff);
        }
    }
}
