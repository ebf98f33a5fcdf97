/*
 * Group-heal skill C515001. Casting heals every ally returned by
 * MissionManager.GetAllSurvivalAlly. When the matching duration keys are non-zero, it also applies
 * SE.attackBuff and SE.defenseBuff to each of those allies. The base sets both durations to zero.
 * C515101 sets them from the level and calls Init again, and C515002 pushes attack values into
 * C515001 through SetSkillProperty.
 */
using UnityEngine;

public class Skill_C515001 : BallSkill, IActiveSkill
{
    public new static string Name
    {
        get
        {
            return "群体回复";
        }
    }
    public override string valueTips
    {
        get
        {
            return "为所有友方" + SE.healingAttack.tip + "，" + cooldownTip + "，消耗" + S(K(K_ExpendMp).value);
        }
    }
    protected override void PropertyHandle()
    {
        ActiveSkill.SetActive(this);
        K(K_Cooldown).baseValue = 10;
        K(K_ExpendMp).baseValue = 120 * (1 + (level * 0.05f));

        // The healing value passed to Init is level × 2, so level 3 gives 6.
        SE.healingAttack.Init(level*2);
        SE.healingAttack.effectObject = Effect.Recovery;

        K("attackTime").baseValue = 0;
        K("attackBuff").baseValue = 0;
        SE.attackBuff.Init(K("attackTime").value, K("attackBuff").value, 0, 0);

        K("defenseTime").baseValue = 0;
        K("defenseBuff").baseValue = 0;
        SE.defenseBuff.Init(K("defenseTime").value, K("defenseBuff").value);
    }
    protected override void UseHandle()
    {
        SE.healingAttack.Use(MissionManager.GetAllSurvivalAlly(true));
        // A zero duration skips the loop entirely. GetAllSurvivalAlly is called again for each
        // buff, so each loop uses the ally list as it is at that moment.
        if (K("attackTime").value != 0)
        {
            foreach (var item in MissionManager.GetAllSurvivalAlly(true))
            {
                SE.attackBuff.Use(item.role);
            }
        }
        if (K("defenseTime").value != 0)
        {
            foreach (var item in MissionManager.GetAllSurvivalAlly(true))
            {
                SE.defenseBuff.Use(item.role);
            }
        }
    }
}

public class Skill_C515101 : Skill_C515001
{
    public new static string Name
    {
        get
        {
            return "群体回复II";
        }
    }
    public override string valueTips
    {
        get
        {
            return base.valueTips + "\n" + SE.attackBuff.tip + "\n" + SE.defenseBuff.tip;
        }
    }
    protected override void PropertyHandle()
    {
        base.PropertyHandle();
        // Level 2 gives 5-second buffs, an attack buff of 0.7 and a defense buff of 5. Init is
        // called again because the base call used zeros.
        K("attackTime").baseValue = level + 3;
        K("attackBuff").baseValue = level * 0.2f + 0.3f;
        SE.attackBuff.Init(K("attackTime").value, K("attackBuff").value, 0, 0);

        K("defenseTime").baseValue = level + 3;
        K("defenseBuff").baseValue = level + 3;
        SE.defenseBuff.Init(K("defenseTime").value, K("defenseBuff").value);
    }
}

public class Skill_C515002 : Skill
{
    public static string Name
    {
        get { return Skill_C515001.Name.EC(HurtType.NATURAL) + "-攻击"; }
    }

    public override string valueTips
    {
        get
        {
            return Skill_C515001.Name.EC(HurtType.NATURAL) + "同时提高攻击力" + K("attackBuff").value.P().T() + "，持续" + K("attackTime").value.T() + "秒";
        }
    }

    protected override void PropertyHandle()
    {
        this.updateSkillChange = true;
        // Same attack formulas as C515101, so level 1 gives 4 seconds and 0.5.
        this.SetSkillProperty("C515001", "attackTime", this.level + 3);
        this.SetSkillProperty("C515001", "attackBuff", this.level * 0.2f + 0.3f);
    }
}
