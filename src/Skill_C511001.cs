/*
 * An active skill that throws a ball which becomes a damaging circle at its first collision.
 * PropertyHandle sets thunder to 1 and calls ActiveSkill.SetActive(this). It sets up SE.circle
 * with Radius, ContinueTime, HitInterval and AttackRate, and SE.lightningChain with the chain
 * keys. UseHandle creates the ball, and the ball's collision listener starts the circle and kills
 * the ball. Each circle hit goes through CircleHit, which can add a palsy buff and start the
 * chain; the keys it checks are 0 in the base and raised by subclasses.
 */
using UnityEngine;

public class Skill_C511001 : ShootBallSkill , IActiveSkill
{
    public static new string Name => "电球";

    public override string valueTips => "放出一个电球，触碰到第一个敌人后变为一个电力场，" + S(K("AttackRate").value.P(100)) + hurtElement.E +
        "伤害，伤害间隔" + S(K("HitInterval").value) + "，范围" + S(K("Radius").value) + "持续时间" + S(K("ContinueTime").value) + "秒，冷却时间" + S(K(K_Cooldown).value) + "，消耗" + S(K(K_ExpendMp).value);


    protected override void PropertyHandle()
    {
        thunder = 1;
        ActiveSkill.SetActive(this);

        K("ContinueTime").baseValue = 3;
        K("HitInterval").baseValue = 0.2f;
        K(K_Cooldown).baseValue = 20;
        // Level 2 gives AttackRate 0.7 and a K_ExpendMp of 132.
        K("AttackRate").baseValue = 0.3f + level * 0.2f;
        K("Radius").baseValue = 10;
        K(K_ExpendMp).baseValue = 120 * (1 + level * 0.05f);
        SE.circle.Init(K("Radius").value, K("ContinueTime").value, K("HitInterval").value, K("AttackRate").value);
        SE.circle.effectObject = Effect.ThunderCircle1;
        // CircleHit is bound here once; the subclasses keep this binding and change only the
        // values it reads.
        SE.circle.onHitBody = CircleHit;

        K("palsyPr").baseValue = 0;
        K("palsyTime").baseValue = 0;
        K("lightningChainPr").baseValue = 0;
        K("lightningChainAttackRate").baseValue = 0;
        K("lightningChainLinksCount").baseValue = 0;
        K("lightningChainReduction").baseValue = 0;
        // The chain is set up with these zeros; the subclasses that raise them set it up again.
        SE.lightningChain.Init((int)K("lightningChainLinksCount").value, K("lightningChainReduction").value, K("lightningChainAttackRate").value);
        SE.lightningChain.effectObject = Effect.Lightning;
    }

    protected void CircleHit(Body body)
    {
        // The palsy check and the chain check are separate, so one hit can do both, either or
        // neither.
        if (K("palsyPr").value.R())
        {
            var buff = new Buff(this, K("palsyTime").value);
            buff.id = uniqueID + "_" + id;
            buff.SetPalsy();
            body.buffController.AddBuff(buff);
        }
        if (K("lightningChainPr").value.R())
        {
            SE.lightningChain.Use(body);
        }
    }

    protected override void UseHandle()
    {       
        var ball = ProjectileFactory.CreateBall(BallType.SKILL2002, role, MissionManager.GetShootPoint(role));

        // The circle is placed at bc.ball's local position, and the ball created above is killed.
        ball.onCollisionPart.AddListener((bc) =>
        {
            SE.circle.Use(bc.ball.transform.localPosition);
            ball.Kill();
        });
    }
   
}

public class Skill_C511101 : Skill_C511001
{
    public static new string Name => Skill_C511001.Name + "II大而久";

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        K("ContinueTime").baseValue = 3 + level * 0.2f;
        K("Radius").baseValue = 10 + level; 
        // SE.circle.Init got the base values when base.PropertyHandle ran, so it is called again
        // with the raised Radius and ContinueTime; level 2 gives 12 and 3.4.
        SE.circle.Init(K("Radius").value, K("ContinueTime").value, K("HitInterval").value, K("AttackRate").value);
    }
}

public class Skill_C511201 : Skill_C511001
{
    public static new string Name => Skill_C511001.Name + "II磁暴电圈";

    public override string valueTips => base.valueTips + "\n" + "伤害有" + S(K("palsyPr").value.P(100)) + "的概率使目标" + 
        Buff.E(BuffEffectType.Palsy) + "，持续" + S(K("palsyTime").value) + "秒" +
        "\n伤害有" + S(K("lightningChainPr").value.P(100)) + "的概率释放闪电链，弹射" + S(K("lightningChainLinksCount").value) + "次，造成" +
        S(K("lightningChainAttackRate").value.P(100)) + hurtElement.E +
        "伤害，伤害衰减" + S(K("lightningChainReduction").value.P(100));

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // Level 2 gives palsyPr 0.2 for 3 seconds and a 0.2 chain chance for a 5-link chain at
        // AttackRate 0.7.
        K("palsyPr").baseValue = level * 0.05f + 0.1f;
        K("palsyTime").baseValue = level + 1;
        K("lightningChainPr").baseValue = level * 0.05f + 0.1f;
        K("lightningChainAttackRate").baseValue = 0.5f + level * 0.1f;
        K("lightningChainLinksCount").baseValue = 5;
        // The reduction is stored as a negative fraction, -0.3.
        K("lightningChainReduction").baseValue = -0.3f;
        // The circle keeps the setup it got in the base, since none of its keys change here.
        SE.lightningChain.Init((int)K("lightningChainLinksCount").value, K("lightningChainReduction").value, K("lightningChainAttackRate").value);
    }
}

public class Skill_C511301 : Skill_C511001
{
    public static new string Name => Skill_C511001.Name + "III";

    public override string valueTips => base.valueTips + "\n" + "伤害有" + S(K("palsyPr").value.P(100)) + "的概率使目标" +
        Buff.E(BuffEffectType.Palsy) + "，持续" + S(K("palsyTime").value) + "秒" +
        "\n伤害有" + S(K("lightningChainPr").value.P(100)) + "的概率释放闪电链，弹射" + S(K("lightningChainLinksCount").value) + "次，造成" +
        S(K("lightningChainAttackRate").value.P(100)) + hurtElement.E +
        "伤害，伤害衰减" + S(K("lightningChainReduction").value.P(100));

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // Skill_C511301 derives from Skill_C511001, so it repeats the changes of both II variants
        // and then sets up both the circle and the chain again.
        K("ContinueTime").baseValue = 3 + level*0.2f;
        K("Radius").baseValue = 10 + level;

        K("palsyPr").baseValue = level * 0.05f + 0.1f;
        K("palsyTime").baseValue = level + 1;
        K("lightningChainPr").baseValue = level * 0.05f + 0.1f;
        K("lightningChainAttackRate").baseValue = 0.5f + level * 0.1f;
        K("lightningChainLinksCount").baseValue = 5;
        K("lightningChainReduction").baseValue = -0.3f;
        SE.circle.Init(K("Radius").value, K("ContinueTime").value, K("HitInterval").value, K("AttackRate").value);
        SE.lightningChain.Init((int)K("lightningChainLinksCount").value, K("lightningChainReduction").value, K("lightningChainAttackRate").value);
    }
}

public class Skill_C511002 : Skill
{
    public static new string Name => Skill_C511001.Name.EC(HurtType.THUNDER) + "感知";

    public override string simpleTips => "增加电球范围";

    public override string valueTips => N(Skill_C511001.Name.EC(HurtType.THUNDER)) + "伤害半径增加" + S(K("Radius").value.P(100));

    protected override void PropertyHandle()
    {
        updateSkillChange = true;
        // Sends level * 0.1 (0.2 at level 2) to the Radius key of "C511001"; the tip shows it as a
        // percentage.
        SetSkillProperty("C511001", "Radius", level * 0.1f);
    }
}
