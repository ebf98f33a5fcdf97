/// <summary>
/// Skill_C020001 and Skill_C020101 change data.attack in OnHurtBody when the hurt body's Monster
/// grade equals 4. Skill_C020002 looks up its buff on the target by uniqueID and, on each ball hit,
/// replaces it with a larger sufferAttack. Skill_C020101 inherits that growing buff and adds the
/// grade check with its own AttackRate1.
/// </summary>
public class Skill_C020001 : BallSkill
{
    public static new string Name => "死敌";

    public override string valueTips => "对首领伤害提高" + S(K("AttackRate").value.P(100)) + "";

    protected override void PropertyHandle()
    {
        K("AttackRate").baseValue = level * 0.25f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        if((data.sufferBody.role as Monster).grade == 4)
        {
            // Level 2 sets AttackRate to 0.5, so 1.5 is passed to data.attack.M.
            data.attack = data.attack.M(1 + K("AttackRate").value);
        }
    }
}

public class Skill_C020002 : BallSkill
{
    public static new string Name => "受罚者";

    public override string valueTips => "目标每被球击中1次，永久增加" + K("AttackRate").value.P(100).T() + "易伤";

    protected override void PropertyHandle()
    {
        K(K_BallHitPR).baseValue = 1;
        K("AttackRate").baseValue = level * 0.02f;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        var buff = body.buffController.GetBuff(uniqueID);
        if(buff == null)
        {
            buff = new Buff(this, 9999);
            buff.SetProperty("sufferAttack", K("AttackRate").value, false);
            body.buffController.AddBuff(buff);
        }
        else
        {
            // The old total is read before the buff is removed, then a new buff holding old plus
            // AttackRate replaces it. At level 2 (0.04), three hits leave 0.04, 0.08, then 0.12,
            // and each replacement starts a fresh 9999 duration.
            var oldSufferAttack = buff.GetProperty("sufferAttack", false);
            body.buffController.RemoveBuff(buff);
            buff = new Buff(this, 9999);
            buff.SetProperty("sufferAttack", oldSufferAttack + K("AttackRate").value, false);
            body.buffController.AddBuff(buff);
        }
    }
}

public class Skill_C020101 : Skill_C020002
{
    public new static string Name => "巨人杀手";

    public override string valueTips => base.valueTips + "\n对首领伤害提高" + S(K("AttackRate1").value.P(100));

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Level 1 gives 0.5; level 3 gives 1.0.
        K("AttackRate1").baseValue = level * 0.25f + 0.25f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        if ((data.sufferBody.role as Monster).grade == 4)
        {
            data.attack = data.attack.M(1 + K("AttackRate1").value);
        }
    }
}
