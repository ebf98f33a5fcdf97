/*
 * Ball-driven skills, grouped in families where a later class extends an earlier one. Each
 * PropertyHandle writes the level's base values under string keys and reads them back with
 * K(...).value. It passes those numbers to the Init of the effects it uses. A subclass runs the
 * base PropertyHandle first, then overwrites keys and calls Init again, so its values win. Ball
 * hooks and UseHandle fire the effects, hit callbacks add buffs to the bodies struck, and Loop
 * moves the props of running circle effects each call.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using System.Linq;

/// <summary>
/// BallHit sets off SE.boom at the struck body's effect point. The K_BallHurtPR value of 0.1 is
/// what the tip shows as the chance.
/// </summary>
public class Skill_C010001 : BallSkill
{
    #region 基础
    public static new string Name => "溅射";
    public override string valueTips => "球碰撞有" + S(K(K_BallHurtPR).value.P(100)) + "概率" + SE.boom.tip;

    #endregion
    protected override void PropertyHandle()
    {
        physical = 1;

        K(K_BallHurtPR).baseValue = 0.1f;
        K("boomRadius").baseValue = 1f;
        // boomAttack grows 0.1 per level: level 1 gives 0.15, level 3 gives 0.35.
        K("boomAttack").baseValue = level * 0.1f + 0.05f;

        // Init receives the key values as they stand now, so it must follow the key writes; a
        // later change to a key reaches the effect only through another Init.
        SE.boom.Init(K("boomRadius").value, K("boomAttack").value, 0f, 0f);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        SE.boom.Use(body.effectPoint);
    }
}
public class Skill_C010101 : Skill_C010001
{
    #region 基础
    public static new string Name => "溅射II";

    #endregion
    /// <summary>
    /// The base runs first, then the boom widens to radius 2 and boomAttack rises by 0.1 over the
    /// base (level 1: 0.25). Init is called again so the effect drops the base's numbers.
    /// </summary>
    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        K("boomRadius").baseValue = 2f;
        K("boomAttack").baseValue = level * 0.1f + 0.15f;

        SE.boom.Init(K("boomRadius").value, K("boomAttack").value, 0f, 0f);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        SE.boom.Use(body.effectPoint);
    }
}
public class Skill_C010002 : Skill_C010101
{
    #region 基础
    public static new string Name => "大地溅射";

    public override string valueTips => base.valueTips + "\n有" + (K("pr").value.P(100)).T() + "的概率" + SE.repelBlast.tip;

    #endregion
    protected override void PropertyHandle()
    {
        physical = 1;

        base.PropertyHandle();

        K("blastTime").baseValue = 4f;
        K("blastAttack").baseValue = 0.15f;
        K("pr").baseValue = 0.15f;

        SE.repelBlast.Init(K("blastAttack").value, K("blastTime").value, 2f);
        SE.repelBlast.SetStun(1f);

        // Assigning onHitBodys with "=" replaces any earlier handler, so a second PropertyHandle
        // run leaves only one. The lambda reads K("pr").value at hit time, so each body the boom
        // reaches rolls its own 0.15 chance with the current value.
        SE.boom.onHitBodys = list =>
        {
            foreach (var item in list)
            {
                if (K("pr").value.R())
                    SE.repelBlast.Use(item);
            }
        };
    }
}
public class Skill_C010003 : Skill_C010101
{
    #region 基础
    public static new string Name => "冰霜溅射";
    public override string valueTips => base.valueTips + "\n有" + (K("pr").value.P(100)).T() + "的概率" + SE.iceBlast.tip;

    #endregion
    protected override void PropertyHandle()
    {
        ice = 1;

        base.PropertyHandle();
        K("blastTime").baseValue = 4f;
        K("blastAttack").baseValue = 0.15f;
        K("pr").baseValue = 0.15f;

        SE.iceBlast.Init(K("blastAttack").value, K("blastTime").value, -0.5f);
        SE.iceBlast.SetFrozen(0.3f);

        // Same per-body roll as the ground splash, here sending each lucky body into SE.iceBlast.
        SE.boom.onHitBodys = list =>
        {
            foreach (var item in list)
            {
                if (K("pr").value.R())
                    SE.iceBlast.Use(item);
            }
        };
    }
}
public class Skill_C010004 : Skill_C010101
{
    #region 基础
    public static new string Name => "火焰溅射";
    public override string valueTips => base.valueTips + "\n有" + (K("pr").value.P(100)).T() + "的概率" + SE.fireBlast.tip;

    #endregion
    protected override void PropertyHandle()
    {
        fire = 1;

        base.PropertyHandle();
        K("blastTime").baseValue = 4f;
        K("blastAttack").baseValue = 0.15f;
        K("attack").baseValue = 0.15f;
        K("pr").baseValue = 0.15f;

        SE.fireBlast.Init(K("blastAttack").value, K("blastTime").value, K("attack").value, 0.5f);

        // Same per-body roll, applying SE.fireBlast, whose Init above also takes the attack key's
        // 0.15.
        SE.boom.onHitBodys = list =>
        {
            foreach (var item in list)
            {
                if (K("pr").value.R())
                    SE.fireBlast.Use(item);
            }
        };
    }
}
public class Skill_C010005 : Skill_C010101
{
    #region 基础
    public static new string Name => "闪电溅射";
    public override string valueTips => base.valueTips + "\n有" + (K("pr").value.P(100)).T() + "的概率" + SE.thunderBlast.tip;

    #endregion
    protected override void PropertyHandle()
    {
        thunder = 1;

        base.PropertyHandle();
        K("blastTime").baseValue = 4f;
        K("blastAttack").baseValue = 0.15f;
        K("pr").baseValue = 0.15f;

        SE.thunderBlast.Init(K("blastAttack").value, K("blastTime").value);

        // Same per-body roll, applying SE.thunderBlast.
        SE.boom.onHitBodys = list =>
        {
            foreach (var item in list)
            {
                if (K("pr").value.R())
                    SE.thunderBlast.Use(item);
            }
        };
    }
}
/// <summary>
/// BallShoot calls Use, and UseHandle starts SE.circle at the role's main body. Loop then drags the
/// circle's props downward, so the ice ball travels down the field. attack1 is 0.5 plus 0.15 per
/// level: level 2 gives 0.8.
/// </summary>
public class Skill_C011001 : BallSkill
{
    #region 基础
    public static new string Name => "冰锥球";
    public override string valueTips => "攻击有" + S(K(K_BallShootPR).value.P(100)) + "概率放出一个向下移动的冰锥球，" + SE.circle.tip + "，" + cooldownTip;
    #endregion

    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 3f;
        K(K_BallShootPR).baseValue = 0.2f;
        K("attack1").baseValue = level * 0.15f + 0.5f;
        K("radius1").baseValue = 6f;
        K("interval1").baseValue = 0.3f;
        K("continueTime1").baseValue = 8f;

        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);

        // CircleHit is virtual so the II version can add its frozen roll after this frost buff.
        SE.circle.onHitBody = CircleHit;
        SE.circle.effectObject = Effect.IceBigBall;
    }
    protected override void BallShoot(BaseBall v)
    {
        Use();
    }
    protected override void UseHandle()
    {
        SE.circle.Use(role.mainBody.effectPoint);
    }
    protected virtual void CircleHit(Body body)
    {
        var b = new Buff(this, K("time").value);
        // Every buff this skill adds carries the same id, built from uniqueID and id joined by
        // "_".
        b.id = uniqueID + "_" + id;
        b.SetFrost(0.4f);
        body.buffController.AddBuff(b);
    }
    protected override void Loop()
    {
        // The null check keeps Loop from reading propList when there is no circle effect.
        if (SE.circle == null)
            return;
        foreach (var item in SE.circle.propList)
        {
            // Each Loop call lowers every prop by 0.8 in world y, keeping its x and z.
            item.transform.position = new Vector3(item.transform.position.x, item.transform.position.y - 0.8f, item.transform.position.z);
        }
    }
}
public class Skill_C011002 : Skill_C011001
{
    #region 基础
    public static new string Name => "冰锥球II";
    public override string valueTips => "攻击有" + S(K(K_BallShootPR).value.P(100)) + "概率放出一个向下移动的冰锥球，" + SE.circle.tip;

    #endregion
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Written after the base, attack1 is 0.15 higher (level 1: 0.8) and radius grows to 10.
        // The circle is initialised again with these values.
        K("attack1").baseValue = level * 0.15f + 0.65f;
        K("radius1").baseValue = 10f;
        K("interval1").baseValue = 0.3f;
        K("continueTime1").baseValue = 8f;
        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);

        K("pr").baseValue = 0.1f;
    }

    protected override void CircleHit(Body body)
    {
        base.CircleHit(body);

        // After the base frost buff, each body hit rolls a 0.1 chance of an extra frozen buff.
        if (K("pr").value.R())
        {
            var b = new Buff(this, K("time").value);
            b.id = uniqueID + "_" + id;
            b.SetFrozen();
            body.buffController.AddBuff(b);
        }
    }
}
public class Skill_C012001 : BallSkill
{
    #region 基础
    public static new string Name => "炎爆术";
    public override string valueTips => "攻击有" + S(K(K_BallShootPR).value.P(100)) + "概率对随机目标放出一个巨大的火球，" +
        $"对路径上的敌人每{K("interval1").value.T()}秒造成{K("attack1").value.P(100).T()}{hurtElement.E}伤害，" +
        $"对目标和周围敌人造成{K("boomAttack").value.P(100).T()}{hurtElement.E}伤害，" + cooldownTip;

    #endregion
    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 8f;
        K(K_BallShootPR).baseValue = 0.2f;
        K("attack1").baseValue = level * 0.05f + 0.15f;
        K("radius1").baseValue = 8f;
        K("interval1").baseValue = 0.3f;
        K("continueTime1").baseValue = 4f;
        // boomAttack is 1 plus 0.2 per level (level 2: 1.4) and attack1 is 0.15 plus 0.05 per
        // level (level 2: 0.25). The boom's radius is fixed at 4.
        K("boomAttack").baseValue = 1f + level * 0.2f;

        SE.circle.Init(K("radius1").value, K("continueTime1").value, K("interval1").value, K("attack1").value);
        SE.circle.effectObject = Effect.FireBall;

        SE.boom.Init(4, K("boomAttack").value, 0f, 0f);
        SE.boom.effectObject = Effect.FireBoom5_2;
    }
    protected override void BallShoot(BaseBall v)
    {
        Use();
    }
    protected override void UseHandle()
    {
        // An empty bodyList leaves no target, so nothing is fired.
        if (bodyList.Count == 0)
            return;

        // Random.Range with int bounds leaves out the upper one, so any index from 0 to Count-1
        // can be picked. The fireball starts at the role's main body.
        SE.circle.Use(bodyList[UnityEngine.Random.Range(0, bodyList.Count)], role.mainBody.effectPoint);
    }
    protected override void Loop()
    {
        if (SE.circle == null)
            return;
        // The keys are copied first because the loop writes back into propDictionary while it
        // walks them.
        var l = new List<GameProp>(SE.circle.propDictionary.Keys);
        for (int i = 0; i < l.Count; i++)
        {
            var k = l[i];
            var v = SE.circle.propDictionary[k];
            Vector2 p;
            // A Body target is chased at its current effect point and a Vector2 target is a fixed
            // point. Any other value, including the null left after arrival, skips the prop.
            if (v is Body)
            {
                p = (v as Body).effectPoint;
            }
            else if (v is Vector2)
            {
                p = (Vector2)v;
            }
            else
                continue;

            // Each Loop call moves the prop at most 36 units toward the target in local space. A
            // distance of 100 therefore takes three calls.
            k.transform.localPosition = Vector2.MoveTowards(k.transform.localPosition, p, 36f);

            // On arrival the prop's target is cleared, so the boom fires only once.
            if (Vector2.Distance(k.transform.localPosition, p) <= 1)
            {
                SE.boom.Use((Vector3)p);
                SE.circle.propDictionary[k] = null;
            }
        }
    }
}
public class Skill_C012002 : Skill_C012001
{
    #region 基础
    public static new string Name => "炎爆术II";
    public override string valueTips => base.valueTips + $"\n所有伤害造成{K("burningAttack").value.P(100).T()}{Buff.E(BuffEffectType.Burning)}，持续{K("time").value.T()}秒";


    #endregion
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Both effects share one handler, so bodies hit along the path and by the final boom each
        // get a burning buff.
        SE.circle.onHitBodys = OnHitBodys;
        SE.boom.onHitBodys = OnHitBodys;
        // The cooldown of 2 replaces the base's 8 because it is written after base.PropertyHandle.
        K(K_Cooldown).baseValue = 2f;
        K("time").baseValue = 5f;
        K("burningAttack").baseValue = 0.3f;
    }
    private void OnHitBodys(List<Body> list)
    {
        foreach (var item in list)
        {
            // Each body hit gets a new buff lasting the time key, 5 seconds.
            var c = new Buff(this, K("time").value);
            c.id = uniqueID + "_" + id;
            c.SetBurning(AttackRate(K("burningAttack").value), 0.5f);
            item.buffController.AddBuff(c);
        }
    }
}
public class Skill_C013001 : BallSkill
{
    #region 基础
    public static new string Name => "闪电风暴";
    public override string valueTips => "攻击有" + S((K(K_BallShootPR).value).P(100)) +
        $"概率，{SE.rect.tip}，减少目标{K("thunderResistance").value.P(100).T()}{hurtElement.E}抗性，{cooldownTip}";
    #endregion

    protected override void PropertyHandle()
    {
        thunder = 1;

        K(K_BallShootPR).baseValue = 0.05f;
        K(K_Cooldown).baseValue = 8f;
        K("attack").baseValue = level * 0.05f + 0.55f;
        // Resistance drops 0.5 plus 0.05 per level: level 2 gives -0.6. P(100) shows that as
        // "-60%", and T() colours it red because the text holds "-".
        K("thunderResistance").baseValue = -0.5f - level * 0.05f;
        K("width").baseValue = 22f;
        K("height").baseValue = 22f;
        K("interval").baseValue = 0.5f;
        K("continueTime").baseValue = 5f;

        SE.rect.Init(K("width").value, K("height").value, K("continueTime").value, K("interval").value, K("attack").value);

        SE.rect.onHitBody = RectHit;
        SE.rect.effectObject = Effect.ThunderShock;
    }
    protected override void BallShoot(BaseBall v)
    {
        Use();
    }
    protected override void UseHandle()
    {
        // The rect sits at x 0 with a random whole y from -400 to 399, since Random.Range's int
        // form leaves out the upper bound.
        SE.rect.Use(new Vector3(0,
            UnityEngine.Random.Range(-400, 400)));
    }
    protected virtual void RectHit(Body body)
    {
        var b = new Buff(this, K("time").value);
        b.id = uniqueID + "_" + id;
        b.SetThunderResistance(K("thunderResistance").value);
        body.buffController.AddBuff(b);
    }
}
public class Skill_C013002 : Skill_C013001
{
    #region 基础
    public static new string Name => "闪电风暴II";
    public override string valueTips => base.valueTips + $"\n有{K("pr").value.P(100).T()}的概率使敌人{Buff.E(BuffEffectType.Palsy)}，持续{K("palsyTime").value.T()}秒";
    #endregion
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        K("pr").baseValue = 0.2f;
        K("palsyTime").baseValue = 5f;
    }
    protected override void RectHit(Body body)
    {
        base.RectHit(body);
        // Each body hit rolls the 0.2 chance on its own, after the base resistance buff.
        if (K("pr").value.R())
        {
            var b = new Buff(this, K("palsyTime").value);
            b.SetPalsy();
            body.buffController.AddBuff(b);
        }
    }
}
public class Skill_C014001 : BallSkill
{
    #region 基础
    public static new string Name => "恢复术";

    public override string valueTips => "为生命值最低的友方释放" + Buff.E(BuffEffectType.Recovery) + "，" + SE.recovery.tip + "，" + cooldownTip;

    #endregion
    protected override void PropertyHandle()
    {
        autoUse = true;

        // One cooldown per level from level 1: 8 seconds at level 1 down to 5 at level 4.
        K(K_Cooldown).baseValueLevelList.Adds(8f, 7f, 6f, 5f);

        K("time").baseValue = 8f;

        // The first value given to recovery grows 0.2 per level: level 3 gives 0.6.
        SE.recovery.Init(level * 0.2f, K("time").value, 0.5f);
        SE.recovery.effectObject = Effect.Recovery;
    }
    protected override void UseHandle()
    {
        SE.recovery.Use(MissionManager.GetMinimumHpAlly(true).mainBody);
    }
}
public class Skill_C014002 : Skill_C014001
{
    #region 基础
    public static new string Name => "恢复术II";
    public override string valueTips => base.valueTips + $"\n提高目标防御力{K("defense").value.T()}";
    #endregion
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // level + 5 gives 7 at level 2. The defense buff goes to the role of each body that the
        // recovery reaches.
        K("defense").baseValue = level + 5;

        SE.defenseBuff.Init(K("time").value, K("defense").value);
        SE.recovery.onHitBody = (body) =>
        {
            SE.defenseBuff.Use(body.role);
        };
    }
}
public class Skill_C015001 : BallSkill
{
    #region 基础
    public static new string Name => "治疗术";
    public override string valueTips => $"攻击有{K(K_BallShootPR).value.P(100).T()}的概率治疗生命值最低的友方，{SE.healingAttack.tip}，{cooldownTip}";

    #endregion
    protected override void PropertyHandle()
    {
        K(K_Cooldown).baseValue = 10f;
        K(K_BallShootPR).baseValue = 0.1f;
        // healingAttack is initialised with level + 2, so level 1 gives 3.
        SE.healingAttack.Init(level + 2);
        SE.healingAttack.effectObject = Effect.Recovery3;

    }
    protected override void UseHandle()
    {
        var e = SE.healingAttack;
        // Use takes a list of bodies, so the lowest-hp ally's main body is wrapped in a one-item
        // list.
        e.Use(new List<Body>() { MissionManager.GetMinimumHpAlly(false).mainBody });
    }
}
public class Skill_C016001 : BallSkill
{
    #region 基础
    public static new string Name => "攻击祝福";
    public override string valueTips => "给随机友方攻击祝福，" + SE.attackBuff.tip;
    #endregion
    protected override void PropertyHandle()
    {
        autoUse = true;

        K(K_Cooldown).baseValue = 8f;
        // time is level + 10 and attack is 0.1 plus 0.05 per level: level 2 gives 12 and 0.2. The
        // crit keys are 0 here, so this version's buff passes no crit.
        K("time").baseValue = level + 10;
        K("attack").baseValue = level * 0.05f + 0.1f;
        K("criticalChance").baseValue = 0f;
        K("criticalDamage").baseValue = 0f;

        SE.attackBuff.Init(K("time").value, K("attack").value, K("criticalChance").value, K("criticalDamage").value);
    }
    protected override void UseHandle()
    {
        var l = MissionManager.GetAllSurvivalAlly(false);
        // The count check keeps an empty ally list from being indexed.
        if (l.Count > 0)
            SE.attackBuff.Use(l[UnityEngine.Random.Range(0, l.Count)].role);
    }
}
public class Skill_C016002 : Skill_C016001
{
    #region 基础
    public static new string Name => "攻击祝福II";

    #endregion
    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // Written after the base, these replace the zero crit values, and Init is called again:
        // level 2 gives 0.07 and 1.1.
        K("criticalChance").baseValue = level * 0.02f + 0.03f;
        K("criticalDamage").baseValue = level * 0.3f + 0.5f;
        SE.attackBuff.Init(K("time").value, K("attack").value, K("criticalChance").value, K("criticalDamage").value);
    }
}
public class Skill_C017001 : BallSkill
{
    #region 基础
    public static new string Name => "群体免伤";

    /// <summary>
    /// The tooltip's cap of 10 layers is applied by Body.shield.
    /// </summary>
    public override string valueTips => $"每{K(K_Cooldown).value.T()}秒为所有友方添加一层{Buff.E(BuffEffectType.Shield)}，最多{10.T()}层";

    public override int maxLevel => 3;

    #endregion
    protected override void PropertyHandle()
    {
        autoUse = true;

        // Cooldown falls from 8 to 6 over the three levels, matching maxLevel 3. The Shield value
        // is 1 at every level.
        K(K_Cooldown).baseValueLevelList.Adds(8f, 7f, 6f);
        K("Shield").baseValueLevelList.Adds(1f, 1f, 1f);
    }
    protected override void UseHandle()
    {
        foreach (var item in MissionManager.GetAllSurvivalAlly(true))
        {
            // The float value is cast to int, so 1f adds one layer to each surviving ally.
            item.shield += (int)K("Shield").value;
        }
    }
}
public class Skill_C018001 : BallSkill
{
    #region 基础
    public static new string Name => "野蛮";

    public override string valueTips => $"暴击有{K("Pr").value.P(100).T()}的概率" +
        $"使自身攻击力提升{S((K("AttackRate").value).P(100))}，持续{K("ContinueTime").value.T()}秒";

    public override int maxLevel => 3;

    #endregion
    protected override void PropertyHandle()
    {
        // Level 3 gives 2.6 seconds and an attack rate of 0.5, with a fixed 0.1 chance.
        K("ContinueTime").baseValue = 2f + level * 0.2f;
        K("AttackRate").baseValue = level * 0.1f + 0.2f;
        K("Pr").baseValue = 0.1f;
    }
    protected override void BallHurtBodyHandle(HurtData hd)
    {
        // hd.crit is checked first, so non-critical hits never roll R() and use no random value.
        if (hd.crit && K("Pr").value.R())
        {
            var b = new Buff(this, K("ContinueTime").value);
            b.effectObject = Effect.FireBuff1;
            b.SetProperty("attack", K("AttackRate").value, true);
            // criticalChance and criticalDamage are the keys set in the subclass.
            b.SetProperty("criticalChance", K("criticalChance").value, true);
            b.SetProperty("criticalDamage", K("criticalDamage").value, true);
            role.mainBody.buffController.AddBuff(b);
        }
    }
}
public class Skill_C018003 : Skill_C018001
{
    #region 基础
    public static new string Name => "野蛮II";

    public override string valueTips => base.valueTips + $"\n暴击率提高{K("criticalChance").value.P(100).T()}，暴击伤害提高{K("criticalDamage").value.P(100).T()}";

    public override int maxLevel => 3;
    #endregion

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // These keys feed both the tooltip and the buff.
        K("criticalChance").baseValue = 0.1f + level * 0.05f;
        // Level 2 gives 0.2 crit chance and 1.0 crit damage.
        K("criticalDamage").baseValue = level * 0.2f + 0.6f;
    }
}
