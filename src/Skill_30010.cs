/*
 * A grade-3 ball-producing skill that, on a shot, may throw a fan of thunder balls. Each ball
 * triggers the base area effect where it collides and then kills itself. For each body that the
 * base reports through OnTimeFrameHurt, a stun roll can stun the body, cut its thunder resistance
 * and deal an extra hit. PropertyHandle calls the base first and then overrides the prefab, effect
 * and tunables.
 */
using UnityEngine;
public class Skill_30010 : BallProduceSkill
{
    public static string Name { get { return "雷神"; } }
    protected string effectBall;
    public override string valueTips { get { return "攻击都有" + S(K("Pr").value.P()) + "的概率扔出" + S(K("BallCount").value) + "个雷球,每" + S(K("HitInterval").value) + "秒造成" + S(K("Radius").value) + "范围内，每" + S(K("HitInterval").value) + "秒，造成" + S(K("AttackRate").value.P()) + "伤害，被击中敌人" + S(K("StunPr").value.P()) + "概率晕眩" + S(K("StunTime").value) + "秒，并且减少雷系抗性"; } }
    public override int grade { get { return 3; } }
    public override int maxLevel { get { return 3; } }
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        effectBall = "Stage/Missile/Ball/Skill2002BallPreb";
        effectObj = Effect.ThunderCircle1;
        isActive = false;
        K("ContinueTime").baseValue = 1.5f;
        K("HitInterval").baseValue = 0.25f;
        K("AttackRate").baseValue = level * 0.5f;
        K("Radius").baseValue = 0.5f;
        K("BallCount").baseValue = 3;
        K("Pr").baseValue = 0.02f;
        K("StunPr").baseValue = 0.05f;
        K("StunTime").baseValue = 1f;
        K(K_Cooldown).baseValue = 1f;
        // The resistance cut comes from this level list and is applied negated in OnTimeFrameHurt.
        K("ThunderResistance").baseValueLevelList.Adds(0.5f, 1f, 2f);
    }
    protected override void BallShoot(BaseBall bb)
    {
        // Each shot rolls Pr (base 0.02) before Use is called.
        if (K("Pr").value.R())
            Use();
    }
    protected override void UseHandle()
    {
        for (int i = 0; i < K("BallCount").value; i++)
        {
            Vector3 m_V3 = MissionManager.GetShootPoint(role);
            // Ball i sits at x offset 25 * i - 50 and is pushed with force 1000 * i - 2000; the
            // third ball (i = 2) sits at 0 with no force.
            Vector3 vector3 = new Vector3(m_V3.x + 25 * i - 50f, m_V3.y, m_V3.z);
            Ball ball = ProjectileFactory.CreateBall(effectBall, this.role, vector3);
            ball.AddForce(new Vector2(1000 * i - 2000, 0), ForceMode2D.Force);
            // The cast drops any fraction of attack, and the +1 guarantees at least 1 damage.
            ball.attack = ((System.Numerics.BigInteger)role.property.attack.value).Multiply(K("AttackRate").value);
            ball.attack += 1;
            ball.criticalChance += role.property.criticalChance.value;
            ball.criticalDamage += role.property.criticalDamage.value;
            ball.life = 1;
            // The listener captures the ball created in this iteration, so each collision ends
            // only that ball.
            ball.onCollisionPart.AddListener(bc =>
            {
                EffectTrigger(bc.ball.transform.position);
                ball.Kill();
            });
        }
    }
    protected override void OnTimeFrameHurt(Body body)
    {
        // On a failed roll nothing happens here. On a success, the stun, the thunderResistance cut
        // and an extra AttackRate hit are all applied together for StunTime seconds.
        if (K("StunPr").value.R())
        {
            Buff buff = new Buff(this, K("StunTime").value);
            buff.id = uniqueID + "_" + id;
            buff.SetStun();
            // ThunderResistance is negated, so the buff lowers resistance by 0.5, 1 or 2.
            buff.SetProperty("thunderResistance", -K("ThunderResistance").value, false);
            body.role.buffController.AddBuff(buff);
            Hurt(body, K("AttackRate").value);
        }
    }
}
