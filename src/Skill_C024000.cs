/// <summary>
/// Gold-on-kill skills. MonsterDead adds K("gold") coins to MissionManager.Instance.goldPool. The
/// four subclasses change only PropertyHandle, without calling the base, and raise the per-level
/// K_MonsterDeadPR factor from 0.001 up to 0.005; tier V grants 2 gold. At level 3, tier IV sets
/// 0.012.
/// </summary>
public class Skill_C024000 : Skill
{
    public static new string Name => "金币袋";

    public override string valueTips => "消灭怪物有" + K(K_MonsterDeadPR).value.P(100).T() + "的概率额外获得" + K("gold").value.T() + "金币";

    protected override void PropertyHandle()
    {
        K(K_MonsterDeadPR).baseValue = 0.001f * level;
        K("gold").baseValue = 1;
    }

    protected override void MonsterDead(HurtData data)
    {
        // The cast to int drops any fraction of the gold value.
        MissionManager.Instance.goldPool += (int)K("gold").value;
    }
}

public class Skill_C024001 : Skill_C024000
{
    public new static string Name => "金币袋II";

    protected override void PropertyHandle()
    {
        K(K_MonsterDeadPR).baseValue = 0.002f * level;
        K("gold").baseValue = 1;
    }
}

public class Skill_C024002 : Skill_C024000
{
    public new static string Name => "金币袋III";

    protected override void PropertyHandle()
    {
        K(K_MonsterDeadPR).baseValue = 0.003f * level;
        K("gold").baseValue = 1;
    }
}

public class Skill_C024003 : Skill_C024000
{
    public new static string Name => "金币袋IV";

    protected override void PropertyHandle()
    {
        K(K_MonsterDeadPR).baseValue = 0.004f * level;
        K("gold").baseValue = 1;
    }
}

public class Skill_C024004 : Skill_C024000
{
    public new static string Name => "金币袋V";

    protected override void PropertyHandle()
    {
        K(K_MonsterDeadPR).baseValue = 0.005f * level;
        K("gold").baseValue = 2;
    }
}
