/*
 * An ice ball that adds a frost buff to the body behind each collision part. It also splits into
 * small balls both on hits and when the ball dies. BallHit and BallDead each spawn
 * SpliteTriggerCount or SpliteDeadCount small balls at the parent ball's anchored position through
 * GetSmallBall, and push each one with a random impulse. GetSmallBall sets their scale to 0.3,
 * takes their attack from the role's attack times SmallBallAttackAdd plus one, and sets their life
 * from SmallBallLife.
 */
using UnityEngine;

public class Skill_P19205 : BallSkill
    {
        public static string Name
        {
            get
            {
                return "冰球";
            }
        }
        public override string simpleTips => "触碰到破碎出多个碎片，当球破碎时有一定几率分裂出多个球";
        public override string valueTips
        {
            get
            {
                return "攻击造成寒冷Debuff" + S(K("DurationTimeBuff").value) + "秒，" + S(K("MoveSpeedBuff").value.P()) + "移动速度，每次碰撞" + S(K("K_BallHitPR").value.P()) + "分裂出，" + S(K("SpliteTriggerCount").value) + "个小球，结束时" + S(K("K_BallDeadPR").value.P()) + "分裂出，" + S(K("SpliteDeadCount").value) + "个小球，造成" + S(K("SmallBallAttackAdd").value.P()) + "的" + this.hurtElement.E + "伤害";
            }
        }

        public override int grade => 3;

        public override int maxLevel => 3;

        protected override void PropertyHandle()
        {
            this.ice = 1;
            this.effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
            K("SpliteTriggerCount").baseValue = 5;
            K("SpliteDeadCount").baseValue = 5;
            K("SmallBallLife").baseValue = 1;
            // Level 2 gives 2, so each small ball hits for twice the role's attack plus one.
            K("SmallBallAttackAdd").baseValue = 1+level*0.5f;
            K("DurationTimeBuff").baseValue = 5;
            // Slows by 0.1 per level, so level 3 gives -0.3. baseValueMin is set to -0.7 just
            // after.
            K("MoveSpeedBuff").baseValue = -level * 0.1f;
            K("MoveSpeedBuff").baseValueMin = -0.7f;
            K(K_BallShootPR).baseValue = 1f;
            // Split-on-hit and split-on-death both have a 0.2 base chance, while every throw fires
            // at chance 1.
            K(K_BallHitPR).baseValue = 0.2f;
            K(K_BallDeadPR).baseValue = 0.2f;
        }
        protected override void CollisionPartHandle(BallCollision bc)
        {
            // Base collision handling runs first, then the frost buff is added.
            base.CollisionPartHandle(bc);
            Buff buff = new Buff(this, K("DurationTimeBuff").value);
            // Every frost buff from this skill shares this id on each body it lands on.
            buff.id = uniqueID + "_" + id;
            buff.SetFrost(K("MoveSpeedBuff").value);
            bc.part.body.buffController.AddBuff(buff);
        }
           
        protected override void BallHit(Body body, Ball ball)
        {
            // An int counter is compared to a float value, so a count of 5 spawns five balls and
            // 4.5 would also spawn five.
            for (int i = 0; i < K("SpliteTriggerCount").value; i++)
            {
                var b=GetSmallBall(BallType.SKILL2001, ball.role, ball.rectTransform.anchoredPosition3D);
                // The int overload of Random.Range gives -50 to 49 on each axis, so the spread is
                // slightly weighted toward negative directions.
                b.AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)), ForceMode2D.Impulse);
            }
        }
        protected override void BallDead(Ball ball)
        {
            for (int i = 0; i < K("SpliteDeadCount").value; i++)
            {
                var b = GetSmallBall(BallType.SKILL2001, ball.role, ball.rectTransform.anchoredPosition3D);
                b.AddForce(new Vector2(Random.Range(-50, 50), Random.Range(-50, 50)), ForceMode2D.Impulse);
            }
        }

        private Ball GetSmallBall(string type, Role role, Vector3 v)
        {
            var ball = ProjectileFactory.CreateBall(type, role, v);
            ball.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            // The role's attack is truncated to int before it is multiplied.
            ball.attack = BigIntegerUtils.Multiply((int)role.property.attack.value, K("SmallBallAttackAdd").value);
            // Adding one after the multiply means a product of zero still leaves an attack of 1.
            ball.attack = ball.attack + 1;
            // PropertyHandle sets no base value for SmallBallCriticalChanceAdd or
            // SmallBallCriticalDamageAdd.
            ball.criticalChance += K("SmallBallCriticalChanceAdd").value;
            ball.criticalDamage += K("SmallBallCriticalDamageAdd").value;
            // The cast truncates, so a life of 1.9 becomes 1.
            ball.life = (int)K("SmallBallLife").value;
            return ball;
        }
    }
