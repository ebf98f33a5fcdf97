/// <summary>
/// Third tier of the max HP line: extends the Skill_C001010 setup and, when the role is hurt and
/// the "pr" check passes, heals the main body by a share of its max HP.
/// </summary>
public class Skill_C001016 : Skill_C001010
{
    new public static string Name
    {
        get
        {
            return "鸡饲料III";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n被攻击减少血量时，有" + S(K("pr").value.P()) + "的概率回复生命上限的" + S(K("recovery").value.P());
        }
    }

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Third maxHP call in the chain, after both base calls; level 1 gives 0.15.
        SetRoleProperty("maxHP", level * 0.05f + 0.1f, true);
        K("pr").baseValue = 0.15f;
        K("recovery").baseValue = 0.05f;
    }

    protected override void OnSelfHurt(HurtData data)
    {
        if (K("pr").value.R()) {
            // Adds BigIntegerUtils.Multiply of hpMax and the "recovery" value to current hp and
            // passes the sum to SetHP.
            role.mainBody.SetHP(role.mainBody.hp + BigIntegerUtils.Multiply(role.mainBody.hpMax, K("recovery").value));
        }
    }
}
