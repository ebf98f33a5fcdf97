/// <summary>
/// A melee skill with a cooldown base of 5. UseHandle centres the circle effect on the role's main
/// body. PropertyHandle sets radius 6, duration 2, hit interval 0.2 and damage of 0.1 per level,
/// then passes them to the circle's Init.
/// </summary>
public class Skill_P20000 : MeleeSkill
{
    public static string Name
    {
        get
        {
            return "变身";
        }
    }
    public override string valueTips
    {
        get
        {
            return "每" + S(K(K_Cooldown).value) + "秒将自己变成一个范围" + S(K("Radius").value) + "的电立场，每" + S(K("HitInterval").value) + "秒造成" + S(K("AttackAdd").value) + "的" + this.hurtElement.E + "伤害";
        }
    }
    protected override void PropertyHandle()
    {
        this.thunder = 1;
        K(K_AttackWantPR).baseValue = 0.1f;
        K("ContinueTime").baseValue = 2;
        K("HitInterval").baseValue = 0.2f;
        K(K_Cooldown).baseValue = 5;
        // Level 3 gives 0.3.
        K("AttackAdd").baseValue = level * 0.1f;
        K("Radius").baseValue = 6;
        // Reads the values after their base values are set above, so Init gets this level's
        // numbers. A value changed later does not reach the effect until PropertyHandle runs
        // again.
        SE.circle.Init(K("Radius").value, K("ContinueTime").value, K("HitInterval").value, K("AttackAdd").value);
        SE.circle.effectObject = Effect.ThunderCircle1;
    }
    protected override void UseHandle()
    {
        SE.circle.Use(role.mainBody);
    }
}
