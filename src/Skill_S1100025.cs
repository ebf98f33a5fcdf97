/// <summary>
/// PropertyHandle scales five role properties by level. Attack gets 0.3, criticalChance 0.05 and
/// criticalDamage 0.5 per level, each with third argument true; gainGold and gainExp get 0.5 per
/// level with false. At level 2, attack gets 0.6 and gainGold 1.0. The tooltip lists each entry
/// through P(100).
/// </summary>
public class Skill_S1100025 : Skill
{
    public static string Name
    {
        get
        {
            return "暗杠！";
        }
    }

         public override string simpleTips
    {
        get
		{
			return "你集齐了暗杠，在场的人都得给你钱！";
        }
    }

         public override string valueTips
    {
        get
		{
			return "金币获取增加" + this.S(this.K("gainGold").value.P(100f)) + "\n经验获取增加" + this.S(this.K("gainExp").value.P(100f)) + "\n攻击力增加" + this.S(this.K("attack").value.P(100f)) + "\n暴击率增加" + this.S(this.K("criticalChance").value.P(100f)) + "\n暴击伤害增加" + this.S(this.K("criticalDamage").value.P(100f));
        }
    }

           protected override void PropertyHandle()
    {
		this.SetRoleProperty("attack", this.level * 0.3f, true);
		this.SetRoleProperty("gainGold", this.level * 0.5f, false);
		this.SetRoleProperty("gainExp", this.level * 0.5f, false);
        this.SetRoleProperty("criticalChance", this.level * 0.05f, true);
        this.SetRoleProperty("criticalDamage", this.level * 0.5f, true);
    }
}
