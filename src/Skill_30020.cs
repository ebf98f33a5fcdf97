/*
 * Grants per-second HP recovery. When the role dodges, a Pr roll may heal 10% of max HP and fire
 * ShootCount small balls from the shoot point in random directions. Each small ball is scaled to
 * 0.4, carries 40% of hero attack plus one, and gets a life of BallLife.
 */
using DG.Tweening;
using UnityEngine;

public class Skill_30020 : Skill
{
    public static new string Name { get { return "反击"; } }

    public override string valueTips
    {
        get { return "每秒增加HP回复" + S(K("cureHP").value) + "，如果成功闪避攻击，回复生命上限的" + S("10%") + "同时会释放" + S(K("ShootCount").value) + "个小球，小球可以进行" + S(K("BallLife").value) + "次弹射，小球造成" + S("40%") + "伤害"; }
    }

    protected override void PropertyHandle()
    {
        // 8 at level 1, 16 at level 2 and 32 at level 3.
        SetRoleProperty("cureHP", (level - 1) * level / 2 * 8 + 8, false);
        K("Pr").baseValue = 0.15f;
        K("BuffTime").baseValue = 3;
        K("ShootCount").baseValue = 6;
        K("BallLife").baseValue = 1;
        K("AttackRate").baseValue = 0.4f;
    }

    protected override void OnSelfDodge(HurtData data)
    {
        if (K("Pr").value.R())
        {
            role.mainBody.SetHP(role.mainBody.hp + BigIntegerUtils.Multiply(role.mainBody.hpMax, 0.1f));
            for (int i = 0; i < K("ShootCount").value; i++)
            {
                var ball = GetSmallBall(BallType.SKILL2001, role, MissionManager.GetShootPoint(role));
                // The integer Random.Range excludes its maximum, so each impulse axis lies in
                // -50..49 and the balls scatter in all directions.
                ball.AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)), ForceMode2D.Impulse);
            }
        }
    }

    /// <summary>
    /// CriticalChanceAdd and CriticalDamageAdd are never set in PropertyHandle here, so
    /// they take whatever default K gives.
    /// </summary>
    private Ball GetSmallBall(string type, Role role, Vector3 v)
    {
        // Called once per ball from OnSelfDodge; every ball gets the same attack, crit and life
        // values.
        Ball ball = ProjectileFactory.CreateBall(type, role, v);
        ball.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        // Uses the full big-integer attack times AttackRate, and the +1 below keeps a zero product
        // from yielding 0.
        ball.attack = BigIntegerUtils.Multiply(role.property.attack.bigValue, K("AttackRate").value);
        ball.attack += 1;
        ball.criticalChance += K("CriticalChanceAdd").value;
        ball.criticalDamage += K("CriticalDamageAdd").value;
        // Truncated to int; BallLife is 1 here.
        ball.life = (int)K("BallLife").value;
        return ball;
    }
}
