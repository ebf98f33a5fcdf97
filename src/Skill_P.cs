/*
 * Pet skill subclasses, each setting its numbers in PropertyHandle by assigning baseValue on
 * entries returned by K, then calling Init on objects under SE with those values. valueTips reads
 * the same entries back for display. Active skills put their action in UseHandle and call Use()
 * from triggers such as attacks, injuries or dying. Passive skills override hooks like OnHurtBody,
 * OnSelfHurt or OnSelfInjured, or apply SE.attack or SE.defense once inside PropertyHandle. Add-on
 * skills change another skill's entry through SetSkillProperty, keyed by that skill's id string,
 * such as "P20002" or "P284_1".
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
public class Skill_P20000_3 : Skill
{
    public static string Name { get { return "变身电立场时间增加"; } }
    protected override void PropertyHandle()
    {
        // Adds level times 0.2 to ContinueTime of the skill with id P20000, so level 3 adds 0.6.
        SetSkillProperty("P20000", "ContinueTime", level * 0.2f);
    }
    public override string valueTips => "变身电立场时间增加" + S(K("ContinueTime").value) + "秒";
}
public class Skill_P20002 : MeleeSkill
{
    protected string effectBall;
    public static string Name { get { return "闪电球"; } }
    public override string valueTips => "攻击有" + K(K_AttackWantPR).value.P().T() + "的概率放出一个闪电球，触碰到第一个敌人后变为一个闪电区域，" + SE.circle.tip + "，" + cooldownTip;
    protected override void PropertyHandle()
    {
        thunder = 1;
        effectBall = "Stage/Missile/Ball/Skill2002BallPreb";
        K(K_Cooldown).baseValue = 5;
        // Per-attack chance of 0.05 for the ball, shown as a percentage in valueTips.
        K(K_AttackWantPR).baseValue = 0.05f;
        K("ContinueTime").baseValue = 3;
        K("HitInterval").baseValue = 0.2f;
        // AttackRate grows with level, for example 0.4 at level 2.
        K("AttackRate").baseValue = level * 0.2f;
        K("Radius").baseValue = 6;

        // Init receives the .value results as they are at this point, so every entry it depends on
        // must already be assigned above.
        SE.circle.Init(K("Radius").value, K("ContinueTime").value, K("HitInterval").value, K("AttackRate").value);
        SE.circle.effectObject = Effect.ThunderCircle1;

    }

    /// <summary>
    /// Calls Use on each attack that reaches this hook.
    /// </summary>
    protected override void AttackHandle()
    {
        Use();
    }

    protected override void UseHandle()
    {
        // Each use spawns a new ball of type SKILL2002 from the role's shoot point.
        Ball ball = ProjectileFactory.CreateBall(BallType.SKILL2002, role, MissionManager.GetShootPoint(role));

        // The listener belongs to this ball only, and the ball is killed on its first collision,
        // so one ball produces at most one circle.
        ball.onCollisionPart.AddListener((BallCollision bc) =>
        {
            // The circle is placed at the colliding ball's local position, where it hit the enemy.
            SE.circle.Use(bc.ball.transform.localPosition);
            ball.Kill();
        });
    }
}
public class Skill_P20002_1 : Skill
{
    public static string Name { get { return "电持续"; } }
    protected override void PropertyHandle()
    {
        // Adds level times 0.17 to ContinueTime of skill P20002, so level 3 adds 0.51.
        SetSkillProperty("P20002","ContinueTime",level*0.17f);
    }

    public override string valueTips => "火焰吐息持续时间增加" + S(K("ContinueTime").value) + "秒";
}
public class Skill_P20002_2 : Skill
{
    public static string Name { get { return "电范围"; } }
    protected override void PropertyHandle()
    {
        // Adds level times 0.17 to Radius of skill P20002, on top of its base of 6.
        SetSkillProperty("P20002", "Radius", level * 0.17f);
    }

    public override string valueTips => "火焰吐息持续时间增加" + S(K("ContinueTime").value) + "秒";
}
public class Skill_P20002_3 : Skill
{
    public static string Name { get { return "电疗"; } }
    protected override void PropertyHandle()
    {
        // Adds level times 0.17 to ContinueTime of skill P20002, the same entry and amount as
        // Skill_P20002_1.
        SetSkillProperty("P20002", "ContinueTime", level * 0.17f);
    }

    public override string valueTips => "火焰吐息持续时间增加" + S(K("ContinueTime").value) + "秒";
}
public class Skill_P20003 : Skill
{
    public static string Name { get { return "地震术"; } }
    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 5;
        // The first argument is level times 0.2 plus 0.35, for example 0.75 at level 2.
        SE.earthquake.Init(level * 0.2f + 0.35f, 0.2f, 4);

        SE.earthquake.effectObject = "Effect/Skill/Soil/dizhengshu/7103";
    }

    protected override void UseHandle()
    {
        SE.earthquake.Use();
    }
    public override string valueTips => "随机对屏幕下方一块区域造成" + S(K("AttackRate").value.P()) + hurtElement.E + "伤害，冷却时间" + S(K(K_Cooldown).value);
}
public class Skill_P20004 : BallSkill
{
    public static string Name { get { return "天罚之雷"; } }
    public override string valueTips => "攻击有" + K(K_BallShootPR).value.P() + "的概" +
                                                    "率" + SE.shockingThunderclap.tip + "，" + cooldownTip;
    protected override void PropertyHandle()
    {
        thunder = 1;
        // MonsterDeadPR of 1 pairs with the MonsterDead override below.
        K(K_MonsterDeadPR).baseValue = 1;
        K(K_BallShootPR).baseValue = 0.05f;
        K(K_Cooldown).baseValue = 2;

        // Level plus 54, so level 2 gives 56.
        SE.shockingThunderclap.Init(level * 1 + 54);
        SE.shockingThunderclap.effectObject = "Effect/Skill/Thunder/jinglei/7104";
    }

    protected override void UseHandle()
    {
        // The x position is picked at random between the horizontal edges of petTopRect, and the y
        // position is that rect's local y.
        Rect rect = MonoSingleton<SceneManager>.Instance.petTopRect.rect;
        SE.shockingThunderclap.Use(new Vector2(UnityEngine.Random.Range(rect.xMax, rect.xMin), MonoSingleton<SceneManager>.Instance.petTopRect.localPosition.y));
    }

    protected override void MonsterDead(HurtData data)
    {
        // Acts only when this skill caused the hit, the target died, and it is not already a
        // corpse. This prevents a second corpse for the same monster.
        if (data.source is Skill && (data.source as Skill) == this && data.dead && !(data.sufferBody.role as Monster).isCorpse)
        {
            // The corpse starts at the thunderclap's attack point and is given the fixed vector
            // (500, 1000).
            CorpseManager.CreateCorpseThunder(data.sufferBody.role as Monster, SE.shockingThunderclap.attackPoint, new Vector2(500, 1000));
        }
    }
}
public class Skill_P20005 : Skill
{
    public static string Name { get { return "蝙蝠"; } }
    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 5;

        // The third argument scales with level, for example 0.6 at level 3.
        SE.suckingHpBuff.Init(0.3f, 5, level * 0.2f, player);
        SE.suckingHpBuff.effectObject = "Effect/Skill/Dark/Bat";
    }

    protected override void UseHandle()
    {
        // Targets the main body of whatever GetMaximumHpAlly returns. The target is chosen again
        // on every use.
        Body body = MissionManager.GetMaximumHpAlly().mainBody;
        SE.suckingHpBuff.Use(body);
    }
    public override string valueTips => "对当前生命值最高的敌人放出一群蝙蝠，" + SE.suckingHpBuff.tip + "，" + cooldownTip;
}
public class Skill_P20006 : Skill
{
    public static string Name { get { return "瘟疫蔓延"; } }

    protected override void PropertyHandle()
    {
        // The first argument is level times 0.2, and the other two are fixed at 10 and 1.
        SE.flameCloak.Init(level * 0.2f, 10, 1);
        SE.flameCloak.effectObject = "Effect/Skill/Smoke/Plague/Plague";
    }

    /// <summary>
    /// The cloak is used from IntoFight, not from UseHandle, so no cooldown entry is set for it
    /// here.
    /// </summary>
    protected override void IntoFight()
    {
        SE.flameCloak.Use();
    }
    public override string valueTips => "放出瘟疫，" + SE.flameCloak.tip;
}
public class Skill_P20007 : Skill
{
    /// <summary>
    /// wv and dv are scratch vectors overwritten on every use. dv ends up in skillRect space.
    /// </summary>
    Vector2 wv;
    Vector2 dv;
    public static string Name { get { return "一闪"; } }
    public override string valueTips => "随机移动" + SE.drawSword.tip + "，" + cooldownTip;
    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_MonsterDeadPR).baseValue = 1;
        K(K_Cooldown).baseValue = 1;

        // The first argument is level times 0.5 plus 1, giving 2 at level 2.
        SE.drawSword.Init(level * 0.5f + 1, 0.4f);
    }
    protected override void UseHandle()
    {
        // Target point comes from the pet's PetMoveController.
        Vector2 tp = (role as Pet).GetComponent<PetMoveController>().GetPoint();
        // The midpoint between target and current position is computed before the pet moves.
        // Computing it after the move would blend with the new position. For example, from (0,0)
        // to (200,100) it gives (100,50).
        dv = Vector2.Lerp(tp, role.rectTransform.anchoredPosition, 0.5f);
        role.rectTransform.anchoredPosition = tp;
        // Converts the midpoint from the parent's local space to world space, then into
        // skillRect's local space, so the slash lands between the old and new spots.
        wv = role.rectTransform.parent.TransformPoint(dv);
        dv = skillRect.transform.InverseTransformPoint(wv);
        SE.drawSword.Use(dv);
    }
}
public class Skill_P409_1 : MeleeSkill
{
    public static string Name { get { return "撕咬"; } }
    public override string valueTips => "攻击" + SE.defenseBuff.tip;

    protected override void PropertyHandle()
    {
        ice = 1;
        // AttackHitPR of 1 pairs with the AttackHit override below.
        K(K_AttackHitPR).baseValue = 1;

        // The second argument is negative and falls with level, for example -5 at level 2.
        SE.defenseBuff.Init(5, -level - 3);
    }
    protected override void AttackHit(HurtData data)
    {
        // The buff goes on the role of the body that was hit.
        SE.defenseBuff.Use(data.sufferBody.role);
    }
}
public class Skill_P409_2 : Skill
{
    public static string Name { get { return "野性皮肤"; } }
    public override string valueTips => "当有敌人对你造成伤害时，" + SE.reflectAttack.tip +
        "。被动：防御力提高" + K("defense").value.T();
    public override int grade { get { return 2; } }

    protected override void PropertyHandle()
    {
        ice = 1;
        // Raises the role's defense by level times 5, for example 15 at level 3.
        SetRoleProperty("defense", level * 5);

        K("attack").baseValue = level * 0.2f;
        // reflectAttack takes the attack entry's value as it is at this moment, which is level
        // times 0.2.
        SE.reflectAttack.Init(K("attack").value);
    }

    protected override void OnSelfInjured(HurtData data)
    {
        SE.reflectAttack.Use(data);
    }
}
public class Skill_P409_3 : Skill
{
    public static string Name { get { return "狼怒"; } }
    public override string valueTips => SE.attack.tip ?? "";

    protected override void PropertyHandle()
    {
        // Applied inside PropertyHandle itself, with no trigger. At level 2 the second and third
        // arguments are 0.07 and 0.35.
        SE.attack.Init(0, level * 0.02f + 0.03f, level * 0.1f + 0.15f, 0, 0);
        SE.attack.Use();
    }
}
public class Skill_P409_4 : Skill
{
    public static string Name { get { return "狼嚎"; } }
    public override string valueTips =>
        "受到攻击时有" + K("Pr").value.P().T() + "的概率发出吼叫，" + SE.boom.tip +
        "并使敌人" + 0.5f.P().T() + "攻击丢失，持续" + "5".T() + "秒";

    protected override void PropertyHandle()
    {
        ice = 1;
        K("Pr").baseValue = 0.05f;

        // Radius argument 10 and a level-scaled second argument, for example 0.4 at level 2.
        SE.boom.Init(10, level * 0.2f, 0, 0);
        SE.boom.effectObject = Effect.IceRadiation;
        // For every body the roar hits, a separate 5-second buff with SetMiss(0.5) is built, so
        // each target has its own buff.
        SE.boom.onHitBodys = (List<Body> list) =>
        {
            foreach (Body sufferBody in list)
            {
                Buff buff = new Buff(this, 5);
                buff.SetMiss(0.5f);
                sufferBody.buffController.AddBuff(buff);
            }
        };
    }

    protected override void OnSelfInjured(HurtData data)
    {
        // SE.boom is centred on the role's own effect point, only when K("Pr").value.R() is true.
        if (K("Pr").value.R())
        {
            SE.boom.Use(role.mainBody.effectPoint);
        }
    }
}
public class Skill_P284_1 : BallSkill
{
    public static string Name { get { return "火焰吐息"; } }
    public override string valueTips => SE.sprayFire.tip + "，" + cooldownTip;
    public override int fire { get { return 1; } }
    protected override void PropertyHandle()
    {
        fire = 1;
        autoUse = true;
        K(K_Cooldown).baseValue = 6;
        K("ContinueTime").baseValue = 3;
        K("HitInterval").baseValue = 0.2f;
        K("AttackAdd").baseValue = level * 0.1f;
        // Pr starts at 0. Skill_P284_2 adds to this entry through SetSkillProperty("P284_1", ...),
        // and onHitBody checks it before using fireBlast.
        K("Pr").baseValue = 0;
        // The third argument scales with level, for example 0.6 at level 3.
        SE.fireBlast.Init(0, 3, level * 0.2f, 0.5f);
        SE.sprayFire.Init(K("AttackAdd").value, K("ContinueTime").value, K("HitInterval").value);
        SE.sprayFire.effectObject = Effect.SprayFire;
        // Runs for each body the spray hits. It can attach fireBlast to that body.
        SE.sprayFire.onHitBody = delegate (Body body)
        {
            if (K("Pr").value.R())
            {
                SE.fireBlast.Use(body);
            }
        };
    }

    protected override void UseHandle()
    {
        SE.sprayFire.Use(role.mainBody);
    }
}
public class Skill_P284_2 : Skill
{
    public static string Name { get { return "三昧真火"; } }
    public override string valueTips => "火焰吐息有" + S(K("Pr").value.P().T()) + "的概率附加点燃";

    protected override void PropertyHandle()
    {
        // Adds level times 0.05 plus 0.05 to Pr of skill P284_1, so level 3 adds 0.2.
        SetSkillProperty("P284_1", "Pr", level * 0.05f + 0.05f);
    }
}
public class Skill_P284_3 : Skill
{
    public static string Name { get { return "烈焰"; } }
    public override string valueTips => SE.attack.tip ?? "";

    protected override void PropertyHandle()
    {
        // At level 2 the first three arguments are 0.4, 0.43 and 0.75. The Element call then sets
        // its second slot to 0.3.
        SE.attack.Init(level * 0.2f, level * 0.2f + 0.03f, level * 0.25f + 0.25f, 0, 0);
        SE.attack.Element(0, 0.2f + level * 0.05f, 0, 0);
        SE.attack.Use();
    }
}
public class Skill_P284_4 : Skill
{
    public static string Name { get { return "浴火重生"; } }
    public override string valueTips => "每场战斗仅一次。当进入濒死状态时，" + SE.boom.tip + "并回复100%的生命值";

    protected override void PropertyHandle()
    {
        fire = 1;
        K(K_Cooldown).baseValue = 6000;
        K("Time").baseValue = 3;

        // The second argument is level times 2, for example 4 at level 2.
        SE.boom.Init(20, level * 2, 0, 0);
        SE.boom.effectObject = Effect.FireBoom4;
    }
    /// <summary>
    /// Reaching the dying hook calls Use, which runs the revival below.
    /// </summary>
    protected override void OnSelfDying(HurtData data)
    {
        Use();
    }

    protected override void UseHandle()
    {
        // HP is set to 1 and invincibility is turned on, so the role survives the Time-long
        // suspended buff (3 seconds).
        role.mainBody.SetHP(1);

        Buff buff = new Buff(this, K("Time").value);
        buff.SetSuspended();
        role.buffController.AddBuff(buff);
        role.mainBody.invincibility = true;
        // When the buff ends, the role's buffs are reset and invincibility is removed. It is then
        // healed to hpMax before the boom plays at its effect point.
        buff.onEnd.AddListener(() =>
        {
            role.buffController.Reset();
            role.mainBody.invincibility = false;
            role.mainBody.SetHP(role.mainBody.hpMax);
            SE.boom.Use(role.mainBody.effectPoint);
        });
    }
}
public class Skill_P405_1 : MeleeSkill
{
    public static string Name { get { return "电球"; } }
    public override string valueTips =>
        "攻击时有" + K(K_AttackWantPR).value.P().T() + "的概率将自己变成一个电球，" + SE.circle.tip + "，" + K("Pr").value.P().T() + "附加" + Buff.E(BuffEffectType.Palsy);
    protected override void PropertyHandle()
    {
        thunder = 1;
        K(K_AttackWantPR).baseValue = 0.5f;
        K(K_Cooldown).baseValue = 12;
        K("ContinueTime").baseValue = 2;
        K("HitInterval").baseValue = 0.2f;
        K("AttackAdd").baseValue = level * 0.1f;
        K("Radius").baseValue = 12;
        K("Pr").baseValue = level * 0.1f + 0.4f;
        SE.thunderBlast.Init(0, 2);
        SE.circle.Init(K("Radius").value, K("ContinueTime").value, K("HitInterval").value, K("AttackAdd").value);
        SE.circle.effectObject = Effect.ThunderCircle1;
        SE.circle.onHitBody = delegate (Body body)
        {
            if (K("Pr").value.R())
            {
                SE.thunderBlast.Use(body);
            }
        };
    }

    /// <summary>
    /// Overrides Attack itself, not AttackHandle as Skill_P20002 does, and calls Use from there.
    /// </summary>
    protected override void Attack()
    {
        Use();
    }

    protected override void UseHandle()
    {
        // The circle is attached to the role's main body, not to a fixed position.
        SE.circle.Use(role.mainBody);
    }
}
public class Skill_P405_2 : MeleeSkill
{
    public static string Name { get { return "电疗"; } }
    public override string valueTips => "对有麻痹的敌人造成额外" + K("attack").value.P().T() + "的伤害，并恢复等同于伤害" + K("cure").value.P().T() + "的生命值";

    protected override void PropertyHandle()
    {
        thunder = 1;
        K("attack").baseValue = 0.5f;
        K("cure").baseValue = 0.2f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        // Acts only when the hit role has at least one PalsyBuffEffect.
        if (Buff.GetBuffEffect(data.sufferBody.role, typeof(PalsyBuffEffect)).Count != 0)
        {
            // data.attack is raised in place on the HurtData passed in.
            data.attack += data.attack.M(K("attack").value);
            // healingAttack is set up again on every qualifying hit, using the cure value current
            // at that moment.
            SE.healingAttack.Init(K("cure").value);
            SE.healingAttack.effectObject = Effect.Recovery4;
            SE.healingAttack.Use(role.mainBody);
        }
    }
}
public class Skill_P405_3 : MeleeSkill
{
    public static string Name { get { return "电磁护盾"; } }
    public override string valueTips => SE.defense.tip ?? "";
    protected override void PropertyHandle()
    {
        // At level 1 the first two arguments are 0.3 and 5, and the Element call's first slot is
        // 5.
        SE.defense.Init(level * 0.1f + 0.2f, level * 5, 0, 0, 0);
        SE.defense.Element(level * 2 + 3, 0, 0, 0, 0.4f);
        SE.defense.Use();
    }
}
public class Skill_P405_4 : MeleeSkill
{
    public static string Name { get { return "电磁屏障"; } }
    public override string valueTips => "当生命值低于" + S(K("life").value.P()) + "时，用闪电将自己环绕，" + SE.injuryFree.tip + "，" + cooldownTip;
    public override int grade { get { return 2; } }

    protected override void PropertyHandle()
    {
        thunder = 1;
        // Cooldown and life thresholds come from per-level lists of four entries each.
        K(K_Cooldown).baseValueLevelList.Adds(30, 27, 24, 20);
        K("life").baseValueLevelList.Adds(0.5f, 0.6f, 0.7f, 0.8f);
        // injuryFree takes the current life threshold and level plus 10.
        SE.injuryFree.Init(K("life").value, level + 10);
        SE.injuryFree.effectObject = Effect.ThunderShield1;
    }

    protected override void OnSelfInjured(HurtData data)
    {
        // Strict comparison. With life at 0.6, a hit leaving 55 of 100 HP (ratio 0.55) triggers
        // Use, but exactly 60 does not.
        if (role.mainBody.hpRatio < K("life").value)
        {
            Use();
        }
    }

    protected override void UseHandle()
    {
        SE.injuryFree.Use();
    }
}
public class Skill_P395_1 : BallSkill
{
    public static string Name { get { return "大冰球"; } }
    public override string valueTips => "撞到敌人时有" + K(K_BallHitPR).value.P().T() + "的概率爆炸" + SE.boom.tip + "，球结束时必定爆炸";

    protected override void PropertyHandle()
    {
        ice = 1;
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";
        K(K_BallShootPR).baseValue = 1;
        K(K_BallHitPR).baseValue = 0.2f;
        K(K_BallDeadPR).baseValue = 1;
        // Radius comes from a per-level list of 4 to 7.
        K("radius").baseValueLevelList.Adds(4, 5, 6, 7);
        // The second argument is 0.15 times level plus 0.5, giving 0.8 at level 2.
        SE.boom.Init(K("radius").value, 0.15f * level + 0.5f, 0, 0);
        SE.boom.effectObject = Effect.IceBoom3;

    }

    /// <summary>
    /// Both a hit and the ball's end explode at the ball's local position, matching the tooltip's
    /// always-explodes-at-end wording.
    /// </summary>
    protected override void BallHit(Body body, Ball ball)
    {
        SE.boom.Use(ball.transform.localPosition);
    }
    protected override void BallDead(Ball ball)
    {
        SE.boom.Use(ball.transform.localPosition);
    }
}
public class Skill_P395_2 : Skill
{
    public static string Name { get { return "冰冻"; } }
    public override string valueTips => "所有攻击有" + K("Pr").value.P().T() + "的概率将其" + Buff.E(BuffEffectType.Froze) + "，持续" + K("time").value.T() + "秒";

    protected override void PropertyHandle()
    {
        K("Pr").baseValueLevelList.Adds(0.1f, 0.15f, 0.2f, 0.25f);
        // Duration grows with level, for example 2.0 seconds at level 1.
        K("time").baseValue = 1.7f + level * 0.3f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        if (K("Pr").value.R())
        {
            // Each successful check adds a new frozen buff lasting time seconds to the body that
            // was hit.
            Buff buff = new Buff(this, K("time").value);
            buff.SetFrozen();
            data.sufferBody.buffController.AddBuff(buff);
        }
    }
}
public class Skill_P395_3 : BallSkill
{
    public static string Name { get { return "冰霜体质"; } }
    public override string valueTips => SE.defense.tip ?? "";

    protected override void PropertyHandle()
    {
        // Pr of 0.05 gates the ice blast cast back at the attacker in OnSelfHurt.
        K("Pr").baseValue = 0.05f;
        SE.defense.Init(0.2f, level * 5, 0, 0, 0);
        SE.defense.Element(level * 2, 0, 0, 0.2f, 0);
        SE.iceBlast.Init(0, 3, 0.5f);
    }

    protected override void OnSelfHurt(HurtData data)
    {
        if (K("Pr").value.R())
        {
            // The blast targets the attacking role's main body.
            SE.iceBlast.Use(data.attackRole.mainBody);
        }
    }
}
public class Skill_P395_4 : BallSkill
{
    public static string Name { get { return "冰霜精通"; } }
    public override string valueTips => "对有冰霜效果的敌人造成伤害提高" + K("rate").value.P().T();

    protected override void PropertyHandle()
    {
        // Rate is half the level, so level 2 doubles the M-based addition input to 1.0.
        K("rate").baseValue = 0.5f * level;
    }

    protected override void OnHurtBody(HurtData data)
    {
        // Only targets that carry a FrostBuffEffect get the bonus.
        if (Buff.HasBuffEffect(data.sufferBody.role, typeof(FrostBuffEffect)))
        {
            data.attack += data.attack.M(K("rate").value);
        }
    }
}
public class Skill_P299_1 : MeleeSkill
{
    public static string Name { get { return "神经反射"; } }
    public override string valueTips => "受到攻击时有" + K("Pr").value.P().T() + "的概率立刻对攻击者进行反击，造成" + K("attack").value.P().T() + hurtElement.E + "伤害";

    protected override void PropertyHandle()
    {
        K("Pr").baseValueLevelList.Adds(0.3f, 0.35f, 0.4f);
        // Damage factor grows with level, for example 1.1 at level 2.
        K("attack").baseValue = 0.5f + level * 0.3f;
        // Critical entries start at 0. Skill_P299_2 adds to them through
        // SetSkillProperty("P299_1", ...).
        K("criticalChance").baseValue = 0;
        K("criticalDamage").baseValue = 0;
    }
    protected override void OnSelfHurt(HurtData data)
    {
        if (K("Pr").value.R())
        {
            // The hit effect is parented under effectBox, placed on the attacker's effect point,
            // and given unit local scale.
            GameObject go = GameObject.Instantiate(Resources.Load(Effect.Hit2), MonoSingleton<SceneManager>.Instance.effectBox) as GameObject;
            go.transform.localPosition = data.attackRole.mainBody.effectPoint;
            go.transform.localScale = new Vector3(1, 1, 1);
            // Hurt takes the current attack and critical entries, so the bonuses from Skill_P299_2
            // apply to this counter.
            Hurt(data.attackRole.mainBody, K("attack").value, K("criticalChance").value, K("criticalDamage").value);
        }
    }
}
public class Skill_P299_2 : Skill
{
    public static string Name { get { return "无情反击"; } }
    public override string valueTips => "反击的暴击率提高" + K("criticalChance").value.P().T() + "，暴击率提高" + K("criticalDamage").value.P().T();

    protected override void PropertyHandle()
    {
        // Adds level times 0.1 plus 0.1 to critical chance and level times 0.5 to critical damage
        // of skill P299_1.
        SetSkillProperty("P299_1", "criticalChance", level * 0.1f + 0.1f);
        SetSkillProperty("P299_1", "criticalDamage", level * 0.5f);
    }
}
public class Skill_P299_3 : HaloSkill
{
    public static string Name { get { return "激情肉搏"; } }
    public override string valueTips => "所有友方暴击率提高" + K("criticalChance").value.P().T();

    protected override void PropertyHandle()
    {
        K("criticalChance").baseValue = level * 0.01f + 0.04f;
        K(haloType).baseValue = 123;
        // base.PropertyHandle is called after this class's entries are assigned.
        base.PropertyHandle();
    }

    protected override void UpdateBuff(BuffController buffController)
    {
        // A new Buff lasting delTime is built on every UpdateBuff call and then added to the given
        // controller.
        haloBuff = new Buff(this, delTime);
        haloBuff.SetProperty("criticalChance", K("criticalChance").value, true);
        buffController.AddBuff(haloBuff);
    }
}
public class Skill_P299_4 : Skill
{
    public static string Name { get { return "超强力量"; } }
    public override string valueTips => SE.defense.tip ?? "";

    protected override void PropertyHandle()
    {
        // SE.attack and SE.defense are each initialised and used here, once per PropertyHandle
        // run.
        SE.attack.Init(level * 0.1f + 0.2f, level * 0.05f, level * 0.3f, level * 0.1f + 0.1f, 0);
        SE.attack.Use();
        SE.defense.Init(0.2f + level * 0.2f, 0, 0.5f, 0, 0);
        SE.defense.Element(level * 2, 0.4f, 0.2f, 0.2f, 0.2f);
        SE.defense.Use();
    }
}
public class Skill_P275_1 : Skill
{
    public static string Name { get { return "宁静"; } }
    public override string valueTips => "受到攻击有" + K("pr").value.P().T() + "的概率施放宁静，引导：每秒治疗所有友方" + K("cure").value.P().T() + "攻击力的生命值，持续" + K("time").value.T() + "秒";

    protected override void PropertyHandle()
    {
        // Cooldown comes from a per-level list of 20, 18 and 16.
        K(K_Cooldown).baseValueLevelList.Adds(20, 18, 16);
        K("pr").baseValue = 0.2f;
        K("time").baseValue = 5;
        K("interval").baseValue = 1;
        K("cure").baseValue = 0.8f + level * 0.2f;
    }
    protected override void OnSelfHurt(HurtData data)
    {
        if (K("pr").value.R())
        {
            Use();
        }
    }
    protected override void UseHandle()
    {
        // Channels for time seconds, calling ChannelHandle every interval seconds.
        Channel(K("time").value, null, K("interval").value, ChannelHandle);

        // During the channel the role also gets a defense buff of 20 with id uniqueID, lasting the
        // same time.
        Buff buff = new Buff(this, K("time").value);
        buff.id = uniqueID;
        buff.SetDefense(20);
        buff.effectObject = Effect.NaturalShield1;
        role.buffController.AddBuff(buff);
    }

    private void ChannelHandle()
    {
        // Each tick re-initialises healingAttack with the current cure value and applies it to
        // every surviving ally.
        SE.healingAttack.Init(K("cure").value);
        SE.healingAttack.effectObject = Effect.Recovery3;
        SE.healingAttack.Use(MissionManager.GetAllSurvivalAlly());    }
}
public class Skill_P275_2 : HaloSkill
{
    public static string Name { get { return "水汐光环"; } }
    public override string valueTips => "所有友方获得" + K("physical").value.P().T() + "物理抗性，" + K("physical").value.P().T() + "冰霜抗性，" + K("defense").value.T() + "防御";

    protected override void PropertyHandle()
    {
        // At level 1 both resistances are 0.15 and defense is 5.
        K("physical").baseValue = level * 0.05f + 0.1f;
        K("ice").baseValue = level * 0.05f + 0.1f;
        K("defense").baseValue = 3 + level * 2;
        K(haloType).baseValue = 123;
        base.PropertyHandle();
    }

    protected override void UpdateBuff(BuffController buffController)
    {
        haloBuff = new Buff(this, delTime);
        // The halo buff id joins uniqueID and id with an underscore.
        haloBuff.id = uniqueID + "_" + id;
        haloBuff.SetProperty("physicalResistance", K("physical").value, true);
        haloBuff.SetProperty("iceResistance", K("ice").value, true);
        haloBuff.SetProperty("defense", K("defense").value);
        buffController.AddBuff(haloBuff);
    }
}
public class Skill_P275_3 : Skill
{
    public static string Name { get { return "水盾"; } }
    public override string valueTips => SE.defense.tip ?? "";

    protected override void PropertyHandle()
    {
        // At level 1 the first argument is 0.2 and the Element call's first slot is 5.
        SE.defense.Init(level * 0.1f + 0.1f, 0, 0.6f, 0, 0);
        SE.defense.Element(level * 2 + 3, 0.4f, 0, 0, 0);
        SE.defense.Use();
    }
}
public class Skill_P275_4 : Skill
{
    public static string Name { get { return "重生"; } }
    public override string valueTips => "当有宠物死亡时，引导" + K("time").value.T() + "秒然后将其复活，" + cooldownTip;
    /// <summary>
    /// Holds the dying pet from OnPetDying until ChannelHandle runs. Any later OnPetDying call
    /// overwrites it.
    /// </summary>
    Pet pet;

    protected override void PropertyHandle()
    {
        // Cooldown falls by 2 per level, for example 20 at level 2. The channel time comes from a
        // per-level list of 4 down to 0.
        K(K_Cooldown).baseValue = 24 - level * 2;
        K("time").baseValueLevelList.Adds(4, 3, 2, 1, 0);
    }

    protected override void OnPetDying(HurtData data)
    {
        pet = data.sufferBody.role as Pet;
        Use();
    }

    protected override void UseHandle()
    {
        Channel(K("time").value, ChannelHandle);
    }
    /// <summary>
    /// After the channel, the stored pet's buffs are cleared and invincibility is removed. It is
    /// then restored to full HP with a revive effect at its effect point.
    /// </summary>
    private void ChannelHandle()
    {
        pet.ClearBuff();
        pet.mainBody.invincibility = false;
        pet.mainBody.SetHP(pet.mainBody.hpMax);
        CreateEffect(Effect.Revive, pet.mainBody.effectPoint);
    }
}
public class Skill_P294_1 : MeleeSkill
{
    public static string Name { get { return "大嘴恐吓"; } }
    public override string valueTips => "发出恐怖叫声，使周围敌人" + K("attack").value.P().T() + "攻击力";

    protected override void PropertyHandle()
    {
        autoUse = true;
        K(K_Cooldown).baseValue = 12;
        K("time").baseValue = 6;
        // Negative attack modifier, for example -0.25 at level 2.
        K("attack").baseValue = -0.15f - level * 0.05f;
        K("armor").baseValue = 0;
        // armor and pr start at 0. Skill_P294_2 adds to pr of skill P294_1.
        K("pr").baseValue = 0;
        SE.boom.Init(10, 0, 0, 0);
        SE.boom.effectObject = Effect.Roar;
        SE.boom.onHitBodys = (List<Body> list) =>
        {
            foreach (Body sufferBody in list)
            {
                // Each body caught by the roar gets its own buff with id equal to this skill's id,
                // lasting time seconds.
                Buff buff = new Buff(this, K("time").value);
                buff.id = id;
                buff.SetAttack(K("attack").value);
                buff.SetDefense(K("armor").value);
                if (K("pr").value.R())
                {
                    buff.SetPalsy();
                }
                buff.effectObject = Effect.Roar;
                // The buff is added to the hit body's role controller, not to the body's own
                // controller.
                sufferBody.role.buffController.AddBuff(buff);
            }
        };
    }
    protected override void UseHandle()
    {
        SE.boom.Use(role.mainBody.effectPoint);
    }
}
public class Skill_P294_2 : MeleeSkill
{
    public static string Name { get { return "破胆怒吼"; } }
    public override string valueTips => Skill_P294_1.Name + "有" + S(K("pr").value.P().T()) + "的概率附加麻痹";

    protected override void PropertyHandle()
    {
        // Adds level times 0.05 plus 0.25 to pr of skill P294_1, so level 1 adds 0.3.
        SetSkillProperty("P294_1", "pr", level * 0.05f + 0.25f);
    }
}
