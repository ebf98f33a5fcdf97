/*
 * A grade-3 ball-producing skill with two triggers. On a shot it may throw a fan of thunder balls,
 * and on a kill it fires the produced effect at the dead body. Each thunder ball calls the base
 * EffectTrigger at its collision point and then kills itself, so its hit is handed off to the
 * effect set up through effectObj and the K values written in PropertyHandle.
 */
using DG.Tweening;
using UnityEngine;
public class Skill_30009 : BallProduceSkill
{
    public static string Name { get { return "雷火风暴"; } }
    protected string effectBall;
    public override string valueTips { get { return "攻击都有" + S(K("Pr").value.P()) + "的概率扔出" + S(K("BallCount").value) + "个雷球,每" + S(K("HitInterval").value) + "秒造成" + S(K("AttackRate").value.P()) + "伤害怪物死亡后" + S(K(K_BallKillPR).value.P()) + "概率爆炸，对附近造成" + S(K("AttackRate").value.P()) + "伤害"; } }
    public override int grade { get { return 3; } }
    public override int maxLevel { get { return 3; } }
    protected override void PropertyHandle()
    {
        // The base runs first, so the values below replace any defaults it writes for the same
        // keys.
        base.PropertyHandle();
        effectBall = "Stage/Missile/Ball/Skill2002BallPreb";
        effectObj = Effect.ThunderCircle1;
        isActive = false;
        K("ContinueTime").baseValue = 1.5f;
        K("HitInterval").baseValue = 0.25f;
        K("AttackRate").baseValue = level * 0.5f;
        K("Radius").baseValue = 0.5f;
        K("Pr").baseValue = 0.02f;
        K("BallCount").baseValue = 3;
        K(K_Cooldown).baseValue = 1f;
        K(K_BallKillPR).baseValue = 0.05f;
    }
    protected override void BallShoot(BaseBall bb)
    {
        // Only Pr (2 percent) of shots reach Use.
        if(K("Pr").value.R())
            Use();
    }
    protected override void UseHandle()
    {
        for (int i = 0; i < K("BallCount").value; i++)
        {
            Vector3 m_V3 = MissionManager.GetShootPoint(role);
            // With three balls, i = 0, 1, 2 gives x offsets of -50, -25 and 0, and forces of
            // -2000, -1000 and 0, so the balls fan out to one side.
            Vector3 vector3 = new Vector3(m_V3.x + 25 * i - 50f, m_V3.y, m_V3.z);
            Ball ball = ProjectileFactory.CreateBall(effectBall, this.role, vector3);
            ball.AddForce(new Vector2(1000 * i - 2000, 0), ForceMode2D.Force);
            // Attack is truncated before scaling, and the +1 below keeps the minimum at 1.
            ball.attack = ((System.Numerics.BigInteger)role.property.attack.value).Multiply(K("AttackRate").value);
            ball.attack += 1;
            ball.criticalChance += role.property.criticalChance.value;
            ball.criticalDamage += role.property.criticalDamage.value;
            // A life of 1, together with the Kill in the listener, ends each ball at its first
            // part collision.
            ball.life = 1;
            ball.onCollisionPart.AddListener(bc =>
            {
                // Ball is declared inside the loop, so each lambda kills its own ball.
                EffectTrigger(bc.ball.transform.position);
                ball.Kill();
            });
        }
    }
    protected override void BallKill(Body body)
    {
        // A kill fires the effect at the dead body's effect point.
        EffectTrigger(body.effectPoint);
    }
}
