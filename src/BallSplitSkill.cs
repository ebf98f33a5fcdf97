/*
 * When a ball dies, checks once against _splitRate and, on success, spawns _splitCount weakened
 * small balls at its position, each pushed by a random impulse.
 */
using BigInteger = System.Numerics.BigInteger;
using UnityEngine;

public class BallSplitSkill : BallSkill
{
    protected float _splitRate;//分裂概率
    protected int _splitCount;//分裂数量

    protected override void BallDeadHandle(GameProp prop)
    {
        BaseBall ball = (prop as BaseBall);
        if (Random.value <= _splitRate)
        {
            for (int i = 0; i < _splitCount; i++)
            {
                // The integer overload of Random.Range gives each axis a value from -50 to 49.
                GetSmallBall(BallType.BALL, ball.role, ball.rectTransform.anchoredPosition3D).AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)), ForceMode2D.Impulse);
            }
        }
    }

    private Ball GetSmallBall(string type, Role role, Vector3 v)
    {
        Ball ball = ProjectileFactory.CreateBall(type, role, v);
        ball.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        // Divides then adds one, so an attack of 50 becomes 11.
        ball.attack /= 5;
        ball.attack += 1;
        ball.criticalChance = 0;
        ball.criticalDamage = 0;
        ball.life = 1;
        return ball;
    }
}
