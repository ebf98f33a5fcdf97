/*
 * Active skill that, on use, applies SE.attackBuff to the role of each body returned by
 * MissionManager.GetAllSurvivalAlly(false). PropertyHandle sets cost, cooldown and buff values
 * from level, then initialises that buff from them.
 */
using Assets.Scripts.Manager.Skill.Effector;

public class Skill_C516001 : BallSkill, IActiveSkill
{
    public static string Name => "宠物攻击";

    public override string valueTips => "使所有宠物" + SE.attackBuff.tip + "，" + cooldownTip;

    protected override void PropertyHandle()
    {
        this.SetActive();
        K(K_Cooldown).baseValue = 10;
        // Level 2 costs 120 × 1.1 = 132.
        K(K_ExpendMp).baseValue = 120 * (1 + this.level * 0.05f);
        K(K_Cooldown).baseValue = 8;
        K("time").baseValue = level + 3;
        K("attack").baseValue = level * 0.1f + 0.3f;
        K("criticalChance").baseValue = 0;
        K("criticalDamage").baseValue = 0;

        // Reads the values set just above, so it must stay after them; Skill_C516002 writes into
        // criticalChance and criticalDamage of C516001. Level 2 gives time 5 and attack 0.5.
        SE.attackBuff.Init(K("time").value, K("attack").value, K("criticalChance").value, K("criticalDamage").value);
    }

    protected override void UseHandle()
    {
        var list = MissionManager.GetAllSurvivalAlly(false);
        if (list.Count > 0)
        {
            foreach (var body in list)
            {
                SE.attackBuff.Use(body.role);
            }
        }
    }
}
