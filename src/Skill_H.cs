/** H2001-H2007 攻击技能
 *
 **/
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 扫射
/// </summary>
public class Skill_H2001:ShootBallSkill,IActiveSkill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "扫射"; }
    }

    /// <summary>
    /// 简易提示信息
    /// </summary>
    public override string simpleTips
    {
        get { return "在持续时间内不停的向下扔出数个迷你球"; }
    }

    /// <summary>
    /// 数值提示信息
    /// </summary>
    public override string valueTips
    {
        get { return "向下扫射，每" + S(K("ShootInterval").value) + "秒发射" + S(K("ShootCount").value ) + "个小球，造成" + S(K("AttackRate").value.P()) + hurtElement.E + "伤害，持续" + S(K("ContinueTime").baseValue) + "秒，冷却时间" + S(K("Cooldown").value) + "，消耗" + S(K("ExpendMp").value); }
    }
    /// <summary>
    /// 最大等级
    /// </summary>
    public override int maxLevel
    {
        get { return 1; }
    }

    /// <summary>
    /// 添加属性
    /// </summary>
    protected override void PropertyHandle()
    {
        // PropertyHandle only seeds base values. The H2001 upgrade skills below pass extra amounts
        // through SetSkillProperty with target "H2001", and valueTips reads the results back. With
        // these defaults the tooltip reads 4 balls every 0.2 seconds for 3 seconds, 15 cooldown,
        // 50 cost.
        ice = 1;
        m_CanShoot = true;
        // Registers this instance under its own type with ActiveSkill. The same call appears in
        // every active skill in this file (H2002, H2005, H2006, H2007).
        ActiveSkill.SetActive<Skill_H2001>(this);
        K("ShootInterval").baseValue = 0.2f;
        K("ShootCount").baseValue = 4;
        K("ContinueTime").baseValue = 3;
        K("Cooldown").baseValue = 15;
        K("ExpendMp").baseValue = 50;
        K("AttackRate").baseValue = 0.5f;
        K("BallLife").baseValue = 1f;
    }
}


/// <summary>
/// 扫射 伤害
/// </summary>
public class Skill_H2001_0:Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>扫射</color>伤害"; }
    }
    /// <summary>
    /// 提示文本
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2001.Name) + "伤害增加" + S(K("AttackRate").value.P()); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // The amount passed grows by 0.1 per level. For example, level 3 passes 0.3 for the H2001
        // AttackRate key.
        SetSkillProperty("H2001", "AttackRate", level * 0.1f);
    }
}

/// <summary>
/// 扫射 持续
/// </summary>
public class Skill_H2001_1 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>扫射</color>持久"; }
    }
    /// <summary>
    /// 简易提示信息
    /// </summary>
    public override string simpleTips
    {
        get { return "增加扫射持续时间"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // The amount grows by 0.25 per level, so level 4 passes a full extra second of
        // ContinueTime.
        SetSkillProperty("H2001", "ContinueTime", level * 0.25f);
    }

    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2001.Name) + "持续时间增加" + S(K("ContinueTime").value) + "秒"; }
    }
}

/// <summary>
/// 扫射 弹射次数增加
/// </summary>
public class Skill_H2001_2 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>扫射</color>顽强"; }
    }
    public override string simpleTips
    {
        get { return "增加扫射弹射次数"; }
    }
    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // The level itself is passed as the BallLife amount. valueTips casts the value to int for
        // display.
        SetSkillProperty("H2001", "BallLife", level);
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2001.Name) + "弹射次数增加" + S((int)K("BallLife").value); }
    }
}

/// <summary>
/// 扫射 数量增加
/// </summary>
public class Skill_H2001_3 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>扫射</color>多重"; }
    }
    /// <summary>
    /// 简易提示信息
    /// </summary>
    public override string simpleTips
    {
        get { return "增加扫射数量"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // When level is an int, the division truncates. Levels 1 through 5 then pass 1, 2, 2, 3, 3
        // extra balls.
        SetSkillProperty("H2001", "ShootCount", level / 2 + 1);
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2001.Name) + "发射球增加" + S(K("ShootCount").value); }
    }
}


/// <summary>
/// 扫射 快速
/// </summary>
public class Skill_H2001_4 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>扫射</color>快速"; }
    }
    /// <summary>
    /// 简易提示信息
    /// </summary>
    public override string simpleTips
    {
        get { return "缩短扫射间隔"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // The amount is negative so that it shortens the interval. Level 5 passes -0.05 against
        // the base of 0.2 seconds.
        SetSkillProperty("H2001", "ShootInterval", -level * 0.01f);
    }

    /// <summary>
    ///提示文本
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2001.Name) + "扫射间隔缩短" + S(K("ShootInterval").value) + "秒"; }
    }
}

/// <summary>
/// 电球
/// </summary>
public class Skill_H2002 : BallSkill, IActiveSkill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "电球";}
    }
    /// <summary>
    /// 最大等级
    /// </summary>
    public override int maxLevel
    {
        get { return 1; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        thunder = 1;
        ActiveSkill.SetActive<Skill_H2002>(this);
        K("ContinueTime").baseValue = 3;
        K("HitInterval").baseValue = 0.2f;
        K("Cooldown").baseValue = 20;
        // Damage scales with the skill's own level. At level 1 this is 0.3 + 0.2 = 0.5, and the
        // next line gives 60 × 1.05 = 63 cost.
        K("AttackRate").baseValue = 0.3f + level * 0.2f;
        K("Radius").baseValue = 12;
        K("ExpendMp").baseValue = (60 * (1 + level * 0.05f));
        // The four values are read at this moment and passed into SE.circle.Init, so this call has
        // to follow the assignments above.
        SE.circle.Init(K("Radius").value, K("ContinueTime").value, K("HitInterval").value, K("AttackRate").value);
        SE.circle.effectObject = Effect.ThunderCircle1;
    }


    /// <summary>
    /// 使用技能
    /// </summary>
    protected override void UseHandle()
    {
        // The ball starts at the shoot point MissionManager returns for the owning role.
        Ball ball = ProjectileFactory.CreateBall(BallType.SKILL2002, role, MissionManager.GetShootPoint(role));
        ball.onCollisionPart.AddListener((bc) =>
        {
            // The field is placed at the ball's local position at the moment of the first part
            // collision. The ball is then killed, so it never hits a second target.
            SE.circle.Use(bc.ball.transform.localPosition);
            ball.Kill();
        });
    }

    /// <summary>
    /// 数值提示
    /// </summary>
    public override string valueTips
    {
        get { return "放出一个电球，触碰到第一个敌人后变为一个电力场，" + S(K("AttackRate").value.P()) + hurtElement.E + "伤害，伤害间隔" + S(K("HitInterval").value) + "，范围" + S(K("Radius").value) + "持续时间" + S(K("ContinueTime").value) + "秒，冷却时间" + S(K("Cooldown").value) + "，消耗" + S(K("ExpendMp").value); }
    }

    /// <summary>
    /// Typed UnityEvent carrying the Body that was hit. H2002_3 and H2002_4 subscribe to onHit in
    /// their Init.
    /// </summary>
    public class Skill_H2002_Event : UnityEngine.Events.UnityEvent<Body>
    {

    }
    /// <summary>
    /// Created with the instance, so listeners can be added without a null check.
    /// </summary>
    public Skill_H2002_Event onHit { get; set; } = new Skill_H2002_Event();
}

/// <summary>
/// 电球 伤害提升
/// </summary>
public class Skill_H2002_0 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2002.Name + "</color>伤害"; }
    }
    /// <summary>
    /// 提示文本
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2002.Name) + "伤害增加" + S(K("AttackRate").value.P()); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        SetSkillProperty("H2002", "AttackRate", level * 0.1f);
    }
}

/// <summary>
/// 电球 半径增加
/// </summary>
public class Skill_H2002_1 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2002.Name + "</color>感知"; }
    }
    /// <summary>
    /// 简易提示文本
    /// </summary>
    public override string simpleTips
    {
        get { return "增加电球范围"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Radius grows by 0.1 per level. valueTips shows it formatted with P().
        SetSkillProperty("H2002", "Radius", level * 0.1f);
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2002.Name) + "伤害半径增加" + S(K("Radius").value.P()); }
    }
}

/// <summary>
/// 电球 持久战
/// </summary>
public class Skill_H2002_2 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2002.Name + "</color>持久"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2002.Name) + "持续时间增加" + S(K("ContinueTime").value) + "秒"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // ContinueTime grows by 0.2 per level, so level 5 passes one extra second.
        SetSkillProperty("H2002", "ContinueTime", level * 0.2f);
    }
}

/// <summary>
/// 电磁
/// </summary>
public class Skill_H2002_3 : Skill
{
    /// <summary>
    /// Cached link to the owner's H2002 skill. It is looked up only while null.
    /// </summary>
    private Skill_H2002 skill_H2002;
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2002.Name + "</color>电磁"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2002.Name) + "伤害有" + S(K("Pr").value.P()) + "的概率使目标" + Buff.E(BuffEffectType.Palsy) + "，持续" + S(K("ContinueTime").value) + "秒"; }
    }

    public override void Init()
    {
        if (skill_H2002 == null)
        {
            // The as cast yields null when the owner has no H2002 or it has another type. The
            // check below then leaves onHit untouched and this upgrade does nothing.
            skill_H2002 = skillController.GetSkill("H2002") as Skill_H2002;
        }
        if (skill_H2002 != null)
        {
            skill_H2002.onHit.AddListener(Hit_H2002);
        }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        K("ContinueTime").baseValue = 2;
        // The chance grows by 0.05 per level from a 0.1 floor, so level 2 gives 0.2. The palsy
        // duration stays fixed at 2 seconds.
        K("Pr").baseValue = level * 0.05f + 0.1f;
    }

    private void Hit_H2002(Body body)
    {
        // A palsy buff is built and added only when the R() check on Pr's value passes. Every
        // other hit leaves the target alone.
        if(K("Pr").value.R())
        {
            // All palsy buffs from this skill carry the same id, formed from uniqueID and id.
            Buff buff = new Buff(this, K("ContinueTime").value) { id = this.uniqueID + "_" + id };
            buff.SetPalsy();
            body.role.buffController.AddBuff(buff);
        }
    }
}


/// <summary>
/// 力场
/// </summary>
public class Skill_H2002_4 : Skill
{
    private Skill_H2002 skill_H2002;
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2002.Name + "</color>力场"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2002.Name) + "伤害有" + S(K("Pr").value.P()) + "的概率释放闪电链，弹射" + S(K("LinksCount").value) + "次，伤害衰减" + S(K("Reduction").value.P()); }
    }

    public override void Init()
    {
        if (skill_H2002 == null)
        {
            skill_H2002 = skillController.GetSkill("H2002") as Skill_H2002;
        }
        if (skill_H2002 != null)
        {
            skill_H2002.onHit.AddListener(Hit_H2002);
        }
    }

    /// <summary>
    /// Chain effects still running. Each one removes itself here through its onEnd listener, and
    /// Loop updates every entry each tick.
    /// </summary>
    private List<LightningChainEffect> list = new List<LightningChainEffect>();

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        K("AttackRate").baseValue = 0.5f + level * 0.1f;
        K("LinksCount").baseValue = 5;
        // The trigger chance has the same formula as H2002_3: 0.1 at level 0, plus 0.05 per level.
        K("Pr").baseValue = level * 0.05f + 0.1f;
        K("Reduction").baseValue = 0.3f;
    }


    private void Hit_H2002(Body body)
    {
        if (K("Pr").value.R())
        {
            LightningChainEffect buff = new LightningChainEffect();
            // The chain starts at the hit body and is told how many links to make. LinksCount is
            // cast to int, so 5.0 becomes 5.
            buff.SetBody(body,(int)K("LinksCount").value);
            buff.onHit.AddListener(OnLightningChainHit);
            buff.onEnd.AddListener(value=> 
            { list.Remove(value); });
            list.Add(buff);
        }
    }

    protected override void Loop()
    {
        // An index loop is used because onEnd can remove an entry from list while this loop runs,
        // which would make a foreach over the list throw.
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Update();
        }
    }
    private void OnLightningChainHit(Body body,int count)
    {
        // The damage factor shrinks geometrically with the link count. With Reduction 0.3, count 0
        // gives 1, count 1 gives 0.7 and count 2 gives 0.49.
        Hurt(body, Mathf.Pow(1 - K("Reduction").value, count));
    }
}




/// <summary>
/// 火焰之力
/// </summary>
public class Skill_H2005 : BallSkill, IActiveSkill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "火焰之力"; }
    }
    /// <summary>
    /// 简易提示信息
    /// </summary>
    public override string simpleTips
    {
        get { return "短时间大幅度增加伤害"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        ActiveSkill.SetActive<Skill_H2005>(this);
        // Starts this skill's K_BallHitPR value at 0.
        K(K_BallHitPR).baseValue = 0;
        K("Cooldown").baseValue = 30;
        // Cost and duration scale with level. Level 1 gives 63 cost, 3.3 seconds and an AttackRate
        // of 1.0.
        K("ExpendMp").baseValue = (60 * (1 + level * 0.05f));
        K("ContinueTime").baseValue = 3 + level * 0.3f;
        K("AttackRate").baseValue = level * 0.05f + 0.95f;
    }

    /// <summary>
    /// 使用技能
    /// </summary>
    protected override void UseHandle()
    {
        base.UseHandle();
        // The buff id is the same for every cast. H2005 upgrades decide the four stat amounts:
        // AttackRate, CriticalChance and CriticalDamage are passed with the extra true flag, and
        // attackSpeed without it.
        Buff buff = new Buff(this, K("ContinueTime").value) { id = uniqueID + "_" + id };
        buff.SetProperty("attack", K("AttackRate").value, true);
        buff.SetProperty("attackSpeed", K("AttackSpeed").value);
        buff.SetProperty("criticalChance", K("CriticalChance").value, true);
        buff.SetProperty("criticalDamage", K("CriticalDamage").value, true);
        role.mainBody.buffController.AddBuff(buff);
        // The listener compares by reference, so the skill's onEnd fires only when this cast's
        // buff ends, not when any other buff on the main body ends.
        role.mainBody.buffController.onEnd.AddListener(value =>
        {
            if (value == buff)
            {
                onEnd.Invoke();
            }
        });
    }
    /// <summary>
    /// Builds the same stat buff as UseHandle, but its duration comes from HitContinueTime and it
    /// raises no onEnd. HitContinueTime is supplied by H2005_3.
    /// </summary>
    protected override void BallHit(Body body, Ball ball)
    {
        Buff buff = new Buff(this, K("HitContinueTime").value) { id = uniqueID + "_" + id };
        buff.SetProperty("attack", K("AttackRate").value, true);
        buff.SetProperty("attackSpeed", K("AttackSpeed").value);
        buff.SetProperty("criticalChance", K("CriticalChance").value, true);
        buff.SetProperty("criticalDamage", K("CriticalDamage").value, true);
        role.mainBody.buffController.AddBuff(buff);
    }

    /// <summary>
    /// 简易数值提示
    /// </summary>
    public override string valueTips
    {
        get { return "攻击力提升" + S((K("AttackRate").value).P()) + "  持续时间" + S(K("ContinueTime").value) + "秒 冷却时间" + S(K("Cooldown").value) + " 消耗" + S(K("ExpendMp").value); }
    }
}


/// <summary>
/// 火焰之力 伤害
/// </summary>
public class Skill_H2005_1 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2005.Name + "</color>火焰加压"; }
    }
    /// <summary>
    /// 提示文本
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2005.Name) + "伤害增加" + S(K("AttackRate").value.P()); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // AttackRate grows by 0.2 per level on the H2005 key.
        SetSkillProperty("H2005", "AttackRate", level * 0.2f);
    }
}

/// <summary>
/// 火焰之力 持续战
/// </summary>
public class Skill_H2005_2 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2005.Name + "</color>持久战"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // ContinueTime grows by 0.1 per level, on top of the 0.3 per level already in H2005's own
        // formula.
        SetSkillProperty("H2005", "ContinueTime", level * 0.1f);
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2005.Name) + "持续时间增加" + S(K("ContinueTime").value) + "秒"; }
    }
}


/// <summary>
/// 火焰之力 敏锐直觉
/// </summary>
public class Skill_H2005_3 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2005.Name + "</color>敏锐直觉"; }
    }

    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return "击中敌人有" + S(K("BallHitPR").value.P()) + "的概率触发" + N(Skill_H2005.Name) + "，持续" + S(K("HitContinueTime").value) + "秒"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Level 3 passes a 0.03 chance and a HitContinueTime of 1.3 seconds. The duration always
        // includes a 1-second floor.
        SetSkillProperty("H2005", "BallHitPR", level * 0.01f);
        SetSkillProperty("H2005", "HitContinueTime", level * 0.1f + 1);
    }
}

/// <summary>
/// 火焰之力 暴击精通
/// </summary>
public class Skill_H2005_4 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" +Skill_H2005.Name + "</color>暴击精通"; }
    }

    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2005.Name) + "同时提升暴击率" + S(K("CriticalChance").value.P()) + "，暴击伤害" + S(K("CriticalDamage").value.P()); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Level 1 passes 0.11 critical chance and 0.6 critical damage. The constant parts (0.1 and
        // 0.5) apply from the first level.
        SetSkillProperty("H2005", "CriticalChance", level * 0.01f + 0.1f);
        SetSkillProperty("H2005", "CriticalDamage", level * 0.1f + 0.5f);
    }
}


/// <summary>
/// 无限球
/// </summary>
public class Skill_H2006 : BallSkill, IActiveSkill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "无限球"; }
    }
    /// <summary>
    /// 数值提示
    /// </summary>
    public override string valueTips
    {
        get { return "扔出一个无限生命的球，造成" + S(K("AttackRate").value.P()) + hurtElement.E + "伤害，冷却时间" + S(K("Cooldown").value) + "，消耗" + S(K("ExpendMp").value); }
    }

    /// <summary>
    /// 技能最大等级
    /// </summary>
    public override int maxLevel
    {
        get
        {
            return 1;
        }
    }

    /// <summary>
    /// 属性性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        ActiveSkill.SetActive<Skill_H2006>(this);
        K("Cooldown").baseValue = 20;
        // Level 1 gives 0.6 damage rate and 52.5 cost.
        K("AttackRate").baseValue = 0.5f + level * 0.1f;
        K("ExpendMp").baseValue = (50 * (1 + level * 0.05f));
        // These extras start at 0 and are written with lowercase keys. H2006_2, H2006_3 and
        // H2006_4 pass the same spellings with target "H2006", so the two sides must stay in step.
        K("criticalChance").baseValue = 0;
        K("criticalDamage").baseValue = 0;
        K("attackBlast").baseValue = 0;
        K("time").baseValue = 0;
        K("repel").baseValue = 0;
        K("Stun").baseValue = 0;
        K("pr").baseValue = 0;
        // SE.infiniteBall.Init is passed the values read here, after the assignments above.
        SE.infiniteBall.Init(K("AttackRate").value, K("criticalChance").value, K("criticalDamage").value);
        SE.infiniteBall.effectObject = BallType.SKILL2006;
        SE.infiniteBall.onHitBody = body =>
            {
                // Knockback and stun use two independent checks on each hit body, so one hit can
                // trigger both. With both keys at their base of 0, neither fires.
                if(K("pr").value.R())
                {
                    SE.repelBlast.Use(body);
                }
                if(K("Stun").value.R())
                {
                    SE.repelBlast.UseStun(body);
                }
            };
        // The blast is configured with the extra damage, the duration and the repel value. The
        // stun chance is then passed separately through SetStun.
        SE.repelBlast.Init(K("attackBlast").value, K("time").value, K("repel").value);
        SE.repelBlast.SetStun(K("Stun").value);
    }

    /// <summary>
    /// Typed UnityEvent carrying a BallCollision, exposed through onCollision.
    /// </summary>
    public class Skill_H2006_Event : UnityEngine.Events.UnityEvent<BallCollision>
    {

    }
    public Skill_H2006_Event onCollision { get; set; } = new Skill_H2006_Event();

    /// <summary>
    /// 使用技能
    /// </summary>
    protected override void UseHandle()
    {
        SE.infiniteBall.Use();
    }
}

/// <summary>
/// 无限球 伤害提升
/// </summary>
public class Skill_H2006_0 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2006.Name + "</color>伤害"; }
    }
    /// <summary>
    /// 提示文本
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2006.Name) + "伤害增加" + S(K("AttackRate").value.P()); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        SetSkillProperty("H2006", "AttackRate", level * 0.1f);
    }
}


/// <summary>
/// 无限球 冷却
/// </summary>
public class Skill_H2006_1 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2006.Name + "</color>冷却"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2006.Name) + "冷却时间" + S(K("Cooldown").value) + "秒"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Passes a negative amount to shorten the 20-second base cooldown. Level 3 passes -3.
        SetSkillProperty("H2006", "Cooldown", -level);
    }
}


/// <summary>
/// 无限球 重伤
/// </summary>
public class Skill_H2006_2 : BallProduceSkill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2006.Name + "</color>重伤"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2006.Name) + "暴击率提高" + S(K("criticalChance").value.P()) + "，暴击伤害提高" + S(K("criticalDamage").value.P()); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Level 2 passes 0.04 critical chance and 0.4 critical damage for the lowercase H2006
        // keys.
        SetSkillProperty("H2006", "criticalChance", level * 0.02f);
        SetSkillProperty("H2006", "criticalDamage", level * 0.2f);
    }
}


/// <summary>
/// 无限球 重击
/// </summary>
public class Skill_H2006_3 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2006.Name + "</color>重击"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2006.Name) + "有" + S(K("pr").value.P()) + "的概率击退敌人，额外造成" + S(K("attackBlast").value.P()) + "伤害"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Level 1 passes 0.3 extra blast damage and a 0.06 knockback chance. Both keys are zero in
        // H2006 until this upgrade exists.
        SetSkillProperty("H2006", "attackBlast", level * 0.1f + 0.2f);
        SetSkillProperty("H2006", "pr", level * 0.01f + 0.05f);
    }
}
/// <summary>
///无限球 眩晕
/// </summary>
public class Skill_H2006_4 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2006.Name + "</color>眩晕"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2006.Name) + "有" + S(K("Stun").value.P()) + "的概率使敌人" + Buff.E(BuffEffectType.Stun) + "，持续" + S(K("time").value); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Level 1 passes a duration of 4 and a stun chance of 0.06.
        SetSkillProperty("H2006", "time", level + 3);
        SetSkillProperty("H2006", "Stun", level * 0.01f + 0.05f);
    }
}

/// <summary>
/// 火焰诅咒
/// </summary>
public class Skill_H2007 : BallSkill, IActiveSkill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "火焰诅咒"; }
    }
    /// <summary>
    /// 数值提示
    /// </summary>
    public override string valueTips
    {
        get { return "扔出一个弹射次数为" + S(K("Life").value) + "火球，使碰到的敌人燃烧每秒造成" + S(K("BuffAttackRate").value.P()) + hurtElement.E + "伤害，持续" + S(K("BuffDurationTime").value) + "秒。在持续时间死亡，则传播给最近的" + S(K("SpreadCount").value) + "个敌人，共传播" + S(K("SpreadNumber").value ) + "次，冷却时间" + S(K("Cooldown").value) + "，消耗" + S(K("ExpendMp").value); }
    }
    /// <summary>
    /// 最大等级
    /// </summary>
    public override int maxLevel
    {
        get { return 1; }
    }
    /// <summary>
    /// Gate for further spreading. It is rewritten each time Count is set.
    /// </summary>
    private bool canSpread;
    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        fire = 1;
        ActiveSkill.SetActive<Skill_H2007>(this);
        K("Cooldown").baseValue = 12;
        K("ExpendMp").baseValue = 50 * (1 + level * 0.05f);
        // SpreadNumber feeds the SpreadNumber property below, not a plain count. SpreadCount is
        // how many new bodies each death infects.
        K("SpreadNumber").baseValue = 5;
        K("SpreadCount").baseValue = 2;
        K("Life").baseValue = 1;
        K("BuffDurationTime").baseValue = 5;
        K("BuffAttackRate").baseValue = 0.5f+ level * 0.2f;
    }
    
    /// <summary>
    /// 使用技能
    /// </summary>
    protected override void UseHandle()
    {
        // Resetting Count also sets canSpread back to true (0 ≤ SpreadNumber). Each throw
        // therefore starts a fresh spread budget, shared by every SpreadBuff still burning.
        Count = 0;
        Ball ball = ProjectileFactory.CreateBall(BallType.SKILL2007, role, MissionManager.GetShootPoint(role));
        // The ball's stats are copied from the role at throw time. Later changes to the role do
        // not reach a ball already in flight.
        ball.attack = role.property.attack.bigValue;
        ball.criticalChance = role.property.criticalChance.value;
        ball.criticalDamage = role.property.criticalDamage.value;
        // The cast truncates, so a Life of 1.9 becomes 1.
        ball.life = (int)K("Life").value;
        ball.onCollisionPart.AddListener(bc =>
        {
            new Buff(this,K("BuffDurationTime").value)
            {
                id = uniqueID + "_" + id,
                effectObject = "Effect/Ball/Fire1/FireEffect2"
            }.SetBurning(AttackRate(K("BuffAttackRate").value), 0.5f);
            // Adds a SpreadBuff component to the collided body. Its SetBuff applies the burn and
            // counts one infection against the budget.
            bc.part.body.gameObject.AddComponent<SpreadBuff>().SetBuff(bc.part.body, K("BuffDurationTime").value,  AttackRate(K("BuffAttackRate").value), this);
        });
    }

    /// <summary>
    /// Component kept on each burning body. It stores the duration and attack so that copies passed
    /// on by Spread carry the same values as the original burn.
    /// </summary>
    private class SpreadBuff : MonoBehaviour
    {
        private float time;
        private System.Numerics.BigInteger attack;
      private  Skill_H2007 skill;
        public void SetBuff(Body body, float time, System.Numerics.BigInteger attack, Skill_H2007 s)
        {
            this.time = time;
            this.attack = attack;
            Buff buff = new Buff(s, time)
            {
                id = s.uniqueID + "_" + s.id,
                effectObject = "Effect/Ball/Fire1/FireEffect2"
            };
            buff.SetBurning(attack, 0.5f);
            skill = s;
            // Raising Count goes through the setter, which may clear canSpread for every later
            // spread.
            skill.Count++;
            body.buffController.AddBuff(buff);
            body.buffController.onEnd.AddListener(v =>
            {
                // The listener reacts only to a buff with this skill's id that ended with
                // durationTime still above 0.
                if (v.id == buff.id && v.durationTime > 0)
                {
                    // Destroy is deferred until the end of the frame, so Spread still runs with
                    // this component's fields.
                    Destroy(this);
                    Spread(body);
                }
            });
        }
        private void OnDestroy()
        {
            Destroy(this);
        }

        private Dictionary<Body, float> bodyDistance;
        /// <summary>
        /// Rebuilt on every call. The source body is skipped, and keying by Body counts a body
        /// listed twice only once. The result is ordered by ascending distance to the body.
        /// </summary>
        protected Dictionary<Body, float> BodyNearList(Body body)
        {
            bodyDistance = new Dictionary<Body, float>();
            foreach (Body o in MonoSingleton<MissionManager>.Instance.currentMission.bodyList)
            {
                if (o != body)
                {
                    var dis = Vector2.Distance(o.transform.position, body.transform.position);
                    if (!bodyDistance.ContainsKey(o))
                    {
                        bodyDistance.Add(o, dis);
                    }
                }
            }
            return bodyDistance.OrderBy(o => o.Value).ToDictionary(p => p.Key, o => o.Value);
        }

        private void Spread(Body body)
        {
            if(!skill.canSpread || this == null)
            {
                return;
            }
            int number = 0;
            int count = skill.SpreadCount;
            // Bodies that already carry a SpreadBuff are passed over without using up the quota.
            // With SpreadCount 2 and the nearest body already burning, the second and third
            // nearest are infected instead.
            foreach (var element in BodyNearList(body))
            {
                if (element.Key.gameObject.GetComponent<SpreadBuff>() == null)
                {
                    element.Key.gameObject.AddComponent<SpreadBuff>().SetBuff(element.Key, time, attack, skill);
                    number++;
                    if (number >= count)
                    {
                        break;
                    }
                }
            }
        }
    }

    private int SpreadCount
    {
        get
        {
            // The cast truncates, so 2.5 gives 2 targets per spread.
            return (int)K("SpreadCount").value;
        }
    }
    private int m_Count;
    private int Count
    {
        get
        {
            return m_Count;
        }
        set
        {
            m_Count = value;
            // canSpread stays true while Count ≤ SpreadNumber. With the default SpreadNumber this
            // means up to 31 infections since the last throw.
            canSpread = m_Count <= SpreadNumber;
        }
    }
    private int SpreadNumber
    {
        get
        {
            // Computes 1 + N(N+1) for N levels of SpreadNumber. The default N = 5 gives
            // 1+2+4+6+8+10 = 31, and N = 6 gives 43.
            int num = 1;
            for (int i = 0; i < K("SpreadNumber").value; i++)
            {
                num += (i + 1) * 2;
            }
            return num;
        }
    }
}

/// <summary>
/// 火焰诅咒  伤害提升
/// </summary>
public class Skill_H2007_0 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2007.Name + "</color>伤害"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2007.Name) + "伤害增加" + S(K("BuffAttackRate").value.P()); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // BuffAttackRate grows by 0.1 per level, on top of the 0.2 per level in H2007's own
        // formula.
        SetSkillProperty("H2007", "BuffAttackRate", level * 0.1f);
    }
}
/// <summary>
/// 火焰诅咒  弹射增加
/// </summary>
public class Skill_H2007_1 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2007.Name + "</color>顽强"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2007.Name) + "弹射次数" + S(K("Life").value); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // The level is passed as extra Life. UseHandle truncates the total to an int bounce count.
        SetSkillProperty("H2007", "Life", level);
    }
}


/// <summary>
/// 火焰诅咒  持续
/// </summary>
public class Skill_H2007_2 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2007.Name + "</color>持久"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2007.Name) + "燃烧提升" + S(K("BuffDurationTime").value) + "秒"; }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Each level passes one more second of BuffDurationTime. Spread copies reuse the stored
        // time, so they get it too.
        SetSkillProperty("H2007", "BuffDurationTime", level);
    }
}


/// <summary>
/// 火焰诅咒  扩散
/// </summary>
public class Skill_H2007_3 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2007.Name + "</color>扩散"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2007.Name) + "传播数量提升" + S(K("SpreadCount").value); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Each level passes one more body per spread. The SpreadCount property truncates the total
        // to an int.
        SetSkillProperty("H2007", "SpreadCount", level);
    }
}

/// <summary>
/// 火焰诅咒  诅咒
/// </summary>
public class Skill_H2007_4 : Skill
{
    /// <summary>
    /// 技能名称
    /// </summary>
    public static string Name
    {
        get { return "<color=#D2691E>" + Skill_H2007.Name + "</color>诅咒"; }
    }
    /// <summary>
    /// 文本提示
    /// </summary>
    public override string valueTips
    {
        get { return N(Skill_H2007.Name) + "传播次数提升" + S(K("SpreadNumber").value); }
    }

    /// <summary>
    /// 属性处理
    /// </summary>
    protected override void PropertyHandle()
    {
        // Each level raises N in the SpreadNumber property. One level over the default (N = 6)
        // lifts the infection cap from 31 to 43.
        SetSkillProperty("H2007", "SpreadNumber", level);
    }
}
