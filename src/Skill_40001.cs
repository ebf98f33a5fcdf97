/*
 * Grants per-second HP recovery. When the role dodges, a Pr roll may heal 10% of max HP and fire
 * ShootCount small balls in random directions. Ball count, bounce life and damage all grow with
 * level.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_40001 : Skill
{
    public static new string Name { get { return "顽强反击"; } }

    public override string valueTips
    {
        get { return "每秒增加HP回复" + S(K("cureHP").value) + "，如果成功闪避攻击，回复生命上限的" + S("10%") + "同时会释放" + S(K("ShootCount").value) + "个小球，小球可以进行" + S(K("BallLife").value) + "次弹射，小球造成" + S(K("AttackRate").value.P()) + "伤害"; }
    }

    public override int grade { get { return 4; } }

    protected override void PropertyHandle()
    {
        // 40 at level 1 and 80 at level 3.
        SetRoleProperty("cureHP", level * 20 + 20, false);
        // Three per-level ball counts: 6, 9 and 12.
        K("ShootCount").baseValueLevelList.Adds(6, 9, 12);
        // Ball life equals the skill level.
        K("BallLife").baseValue = level;
        // 1.0 at level 1 and 2.0 at level 3.
        K("AttackRate").baseValue = level * 0.5f + 0.5f;
    }

    protected override void OnSelfDodge(HurtData data)
    {
        if (K("Pr").value.R())
        {
            role.mainBody.SetHP(role.mainBody.hp + BigIntegerUtils.Multiply(role.mainBody.hpMax, 0.1f));
            for (int i = 0; i < K("ShootCount").value; i++)
            {
                var ball = GetSmallBall(BallType.SKILL2001, role, MissionManager.GetShootPoint(role));
                // Each impulse axis is a random integer from -50 to 49, since the integer
                // Random.Range excludes its maximum.
                ball.AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)), ForceMode2D.Impulse);
            }
        }
    }

    /// <summary>
    /// Builds one 0.4-scale ball from the role's attack and this skill's values; it is called once
    /// per ball.
    /// </summary>
    private Ball GetSmallBall(string type, Role role, Vector3 v)
    {
        Ball ball = ProjectileFactory.CreateBall(type, role, v);
        ball.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        // The full big-integer attack times AttackRate, plus 1 on the next line, so a zero product
        // still gives 1.
        ball.attack = BigIntegerUtils.Multiply(role.property.attack.bigValue, K("AttackRate").value);
        ball.attack += 1;
        ball.criticalChance += K("CriticalChanceAdd").value;
        ball.criticalDamage += K("CriticalDamageAdd").value;
        // Truncated to int, so the bounce life equals the level.
        ball.life = (int)K("BallLife").value;
        return ball;
    }
}
