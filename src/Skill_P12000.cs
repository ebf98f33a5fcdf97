/// <summary>
/// Raises the role's defense by two per level. OnSelfInjured passes each incoming HurtData to the
/// reflect effect, which is initialised from the attack value.
/// </summary>
public class Skill_P12000 : Skill
{
    public static string Name
    {
        get
        {
            return "尖刺外壳";
        }
    }
    public override string valueTips
    {
        get
        {
            return "当有敌人对你造成伤害时，" + SE.reflectAttack.tip + "。被动：防御力提高" + S(K("defense").value);
        }
    }

    public override int grade => 2;

    protected override void PropertyHandle()
    {
        SetRoleProperty("defense", level * 2, false);
        K("attack").baseValue = level * 0.2f;
        // Placed after the attack base value is set, so the effect is initialised from the value
        // computed for this level.
        SE.reflectAttack.Init(K("attack").value);
    }

    protected override void OnSelfInjured(HurtData data)
    {
        SE.reflectAttack.Use(data);
    }
}
