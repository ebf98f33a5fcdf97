/// <summary>
/// In OnHurtBody, checks whether the struck body's role carries a FrozenBuffEffect, and if so
/// rescales the hit's attack with Multiply by the AttactRate entry, whose base value PropertyHandle
/// sets to 10. Hits on targets without that effect pass through unchanged.
/// </summary>
public class Skill_S1100006 : Skill
{
    public static string Name
    {
        get
        {
            return "凿冰器";
        }
    }

         public override string valueTips
    {
        get
		{
			return "当球撞击被" + Buff.E(BuffEffectType.Froze) + "的敌人时将其冰凿碎同时造成" + this.S(this.K("AttactRate").value.P(100f)) + this.hurtElement.E + "伤害";
        }
    }

         protected override void PropertyHandle()
    {
        this.K("AttactRate").baseValue = 10f;
    }

       protected override void OnHurtBody(HurtData data)
       {
           if (Buff.HasBuffEffect(data.sufferBody.role, typeof(FrozenBuffEffect)))
           {
               data.attack = data.attack.Multiply(K("AttactRate").value);
           }
       }
}
