/*
 * A ContinueSkill that fires volleys of small balls for its duration. Loop adds frame time and,
 * whenever it reaches K("ShootInterval"), launches K("ShootCount") balls from the role's shoot
 * point with random impulses, then resets the timer. Each ball gets attack from the role's attack
 * times K("AttackRate") plus one, plus the extra critical values. Its hits are reported to
 * SmallBallHit with the struck body. Ending the duration stops the volleys.
 */
using UnityEngine;
/// <summary>
/// 发射小球技能
/// </summary>
public class ShootBallSkill : ContinueSkill
{
    protected bool m_Start;
    protected string smallBallType = BallType.SKILL2001;
    /// <summary>
    /// Not reset when the duration ends, so a partial interval carries into the next use.
    /// </summary>
    float m_timer;
    protected override void UseHandle()
    {
        base.UseHandle();
        m_Start = true;
    }
    private Ball GetSmallBall(string type, Role role,Vector3 v)
    {
        Ball ball = ProjectileFactory.CreateBall(type, role, v);
        ball.gameObject.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);//小球缩小0.6倍
        ball.attack = BigIntegerUtils.Multiply( role.property.attack.bigValue, K("AttackRate").value);
        // The one is added after the multiply, so a product of 0 still gives attack 1.
        ball.attack += 1;
        ball.criticalChance += K("CriticalChanceAdd").value;
        ball.criticalDamage += K("CriticalDamageAdd").value;
        ball.life = (int)K("BallLife").value;
        ball.onCollisionPart.AddListener( bc => { SmallBallHit(bc.part.body); } );
        
        return ball;
    }
    protected virtual void SmallBallHit(Body body) { }

    protected override void ContinueTimeOverHandle()
    {
        base.ContinueTimeOverHandle();
        m_Start = false;
    }
    protected override void Loop()
    {
        // The base countdown runs first, so if the duration ends this frame, m_Start is already
        // false and no volley fires.
        base.Loop();
        if (m_Start)
        {
            m_timer += Time.deltaTime;
            if (m_timer >= K("ShootInterval").value)
            {
                // Compares against a float each pass, so a ShootCount of 2.5 fires 3 balls.
                for (int i = 0; i < K("ShootCount").value; i++)
                {
                    // Each impulse axis comes from the integer Random.Range, which yields -50 to
                    // 49.
                    GetSmallBall(smallBallType, role, MissionManager.GetShootPoint(role)).AddForce(new Vector2( Random.Range(-50,50), Random.Range(-50, 50)), ForceMode2D.Impulse);
                }
                m_timer = 0;
            }
        }
    }
}
