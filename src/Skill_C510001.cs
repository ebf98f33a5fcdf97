/// <summary>
/// A sweeping active skill and its upgrades. Skill_C510001 sets ice to 1, allows shooting and calls
/// ActiveSkill.SetActive(this), then sets the keys for interval, count, duration, K_ExpendMp and
/// ball life. SmallBallHit adds a frozen buff when frozePr's value.R() is true. The subclasses call
/// the base and overwrite some keys. Skill_C510002 to Skill_C510006 are separate skills that send
/// amounts for the same keys of "C510001" through SetSkillProperty.
/// </summary>
public class Skill_C510001 : ShootBallSkill , IActiveSkill
{
    public static new string Name =>  "扫射";

    public override string simpleTips => "在持续时间内不停的向下扔出数个迷你球";

    public override string valueTips => "向下扫射，每" + S(K("ShootInterval").value) + "秒发射" + S(K("ShootCount").value) + "个小球，造成" + S(K("AttackRate").value.P(100)) + hurtElement.E + "伤害，持续" + S(K("ContinueTime").baseValue) + "秒，冷却时间" + S(K(K_Cooldown).value) + "，消耗" + S(K(K_ExpendMp).value);


    protected override void PropertyHandle()
    {
        ice = 1;
        m_CanShoot = true;
        ActiveSkill.SetActive(this);

        K("ShootInterval").baseValue = 0.2f;
        K("ShootCount").baseValue = 4;
        K("ContinueTime").baseValue = 3;
        K( K_Cooldown).baseValue = 15;
        // The cost grows by 5% of 120 per level: level 2 gives 132.
        K(K_ExpendMp).baseValue = 120 * (1 + level * 0.05f);
        K("AttackRate").baseValue = 0.5f;
        K("BallLife").baseValue = 1;

        // Both start at 0; Skill_C510401 sets them itself, and Skill_C510006 sends values for them
        // through SetSkillProperty.
        K( "frozePr").baseValue = 0;
        K("time").baseValue = 0;
    }

    protected override void SmallBallHit(Body body)
    {
        if (K("frozePr").value.R()) {
            var buff = new Buff(this, K("time").value);
            buff.id = uniqueID + "_" + id;
            buff.SetFrozen();
            body.buffController.AddBuff(buff);
        }
    }
}

public class Skill_C510101 : Skill_C510001
{
    public static new string Name => Skill_C510001.Name + "II久又强";

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        K("ContinueTime").baseValue = 3 +level * 0.25f;
        // Level 2 gives ContinueTime 3.5 and BallLife 1 + 1 + 1 = 3.
        K("BallLife").baseValue = 1 + level / 2 + 1;
    }
}

public class Skill_C510201 : Skill_C510001
{
    public static new string Name => Skill_C510001.Name + "II多又快";

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        K("ShootInterval").baseValue = 0.2f - level * 0.01f;
        // Level 2 gives a 0.18 second interval and ShootCount 4 + 1 + 2 = 7.
        K("ShootCount").baseValue = 4 + level / 2 + 2;
    }
}

public class Skill_C510301 : Skill_C510001
{
    public static new string Name => Skill_C510001.Name + "III";

    protected override void PropertyHandle()
    {
        // Skill_C510301 derives from Skill_C510001, not from the II variants, so it writes both
        // sets of changes itself.
        base.PropertyHandle();

        K("ContinueTime").baseValue = 3 + level * 0.25f;
        K("BallLife").baseValue = 1 + level / 2 + 1;
        K("ShootInterval").baseValue = 0.2f - level * 0.01f;
        K("ShootCount").baseValue = 4 + level / 2 + 2;
    }
}

public class Skill_C510401 : Skill_C510301
{
    public static new string Name => Skill_C510001.Name + "IV";

    public override string valueTips => base.valueTips + "\n有" + K("frozePr").value.P(100).T() + "的概率附加" +
        K("time").value.T() + "秒" + Buff.E(BuffEffectType.Froze);

    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Level 2 gives frozePr 0.2 and a time of 3.
        K("frozePr").baseValue = level * 0.05f + 0.1f;
        K("time").baseValue = level + 1;
    }
}
public class Skill_C510002 : Skill
{
    public static new string Name => Skill_C510001.Name.EC(HurtType.ICE) + "持久";

    public override string valueTips => N(Skill_C510001.Name.EC(HurtType.ICE)) + "持续时间增加" + S(K("ContinueTime").value) + "秒";

    protected override void PropertyHandle()
    {
        // Each of these skills sets updateSkillChange and hands a per-level amount to
        // SetSkillProperty, keyed by "C510001" and a key name; level 2 sends 0.5 here.
        updateSkillChange = true;
        SetSkillProperty("C510001", "ContinueTime", level * 0.25f);
    }
}

public class Skill_C510003 : Skill
{
    public static new string Name => Skill_C510001.Name.EC(HurtType.ICE) + "顽强";

    public override string valueTips => N(Skill_C510001.Name.EC(HurtType.ICE)) + "弹射次数增加" + S((int)K("BallLife").value);

    protected override void PropertyHandle()
    {
        updateSkillChange = true;
        // Level 2 sends 2 / 2 + 1 = 2.
        SetSkillProperty("C510001", "BallLife", level / 2 + 1);
    }
}

public class Skill_C510004 : Skill
{
    public static new string Name => Skill_C510001.Name.EC(HurtType.ICE) + "多重";

    public override string valueTips => N(Skill_C510001.Name.EC(HurtType.ICE)) + "发射球增加" + S(K("ShootCount").value);

    protected override void PropertyHandle()
    {
        updateSkillChange = true;
        SetSkillProperty("C510001", "ShootCount", level / 2 + 2);
    }
}

public class Skill_C510005 : Skill
{
    public static new string Name => Skill_C510001.Name.EC(HurtType.ICE) + "快速";

    public override string valueTips => N(Skill_C510001.Name.EC(HurtType.ICE)) + "扫射间隔缩短" + S(K("ShootInterval").value) + "秒";

    protected override void PropertyHandle()
    {
        updateSkillChange = true; 
        // The amount is negative, -0.02 at level 2, in line with a shorter interval.
        SetSkillProperty("C510001", "ShootInterval", -(level * 0.01f));
    }
}

public class Skill_C510006 : Skill
{
    public static new string Name => Skill_C510001.Name.EC(HurtType.ICE) + "冰冻";

    public override string valueTips => N(Skill_C510001.Name.EC(HurtType.ICE)) + "有" + K("frozePr").value.P(100).T() + "的概率附加" +
        K("time").value.T() + "秒" + Buff.E(BuffEffectType.Froze);

    protected override void PropertyHandle()
    {
        updateSkillChange = true;
        SetSkillProperty("C510001", "frozePr", level * 0.05f + 0.1f);
        // Level 2 sends frozePr 0.2 and time 3, the same values Skill_C510401 sets.
        SetSkillProperty("C510001", "time", level + 1);
    }
}
