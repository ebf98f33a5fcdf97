/// <summary>
/// In OnHurtBody, checks whether the struck body's role carries a StunBuffEffect, and if so
/// rescales the hit's attack with Multiply by the Rate entry, whose base value PropertyHandle sets
/// to 1.
/// </summary>
public class Skill_S1100013 : Skill
{
    public static string Name
    {
        get
        {
            return "棒球棍";
        }
    }

         public override string valueTips
    {
        get
		{
			return "对被身上带有" + Buff.E(BuffEffectType.Stun) + "的敌人造成" + this.hurtElement.E + "伤害提高" + this.S(this.K("Rate").value.P(100f));
        }
    }

       protected override void PropertyHandle()
    {
		this.K("Rate").baseValue = 1f;
	}

    protected override void OnHurtBody(HurtData data)
    {
        if (Buff.HasBuffEffect(data.sufferBody.role, typeof(StunBuffEffect)))
        {
            data.attack = data.attack.Multiply(K("Rate").value);
        }
    }
}
