/// <summary>
/// In OnHurtBody, checks whether the struck body's role carries a BurningBuffEffect, and if so
/// rescales the hit's attack with Multiply by the Rate entry, whose base value PropertyHandle sets
/// to 1. Hits on targets without that effect pass through unchanged.
/// </summary>
public class Skill_S1100004 : Skill
{
    public static string Name
    {
        get
        {
            return "小扇子";
        }
    }

         public override string valueTips
    {
        get
		{
			return "对被" + Buff.E(BuffEffectType.Burning) + "的敌人造成额外" + this.S(this.K("Rate").value.P(100f)) + "的" + this.hurtElement.E + "伤害";
        }
    }

         protected override void PropertyHandle()
    {
        this.K("Rate").baseValue = 1f;
    }

       protected override void OnHurtBody(HurtData data)
       {
           if (Buff.HasBuffEffect(data.sufferBody.role, typeof(BurningBuffEffect)))
           {
               data.attack = data.attack.Multiply(K("Rate").value);
           }
       }
}
