/*
 * Two active ExplosionSkill variants that set damage rate, hit interval, duration, cost and
 * cooldown from level. On each ExplosionHurt they may add a frozen buff to the hit body. The base
 * version sets frozePr and time to 0, and Skill_C518004 writes into those keys of C518001. The II
 * variant sets them itself and lowers its MP cost as level rises.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_C518001 : ExplosionSkill, IActiveSkill
{
    public static string Name => "毁灭";

    public override string valueTips => "对全屏敌人每" + S(K("HitInterval").value) +
    "秒造成" + S(K("AttackRate").value.P(100)) + "英雄伤害，持续" + S(K("ContinueTime").value) + "秒，冷却时间" + S(K(K_Cooldown).value) + "秒，消耗" + S(K(K_ExpendMp).value);

    protected override void PropertyHandle()
    {
        this.SetActive();
        this.effectObj = "Effect/Skill/Boom/BigBoom1/Explosion";
        K("ContinueTime").baseValue = 3;
        K("HitInterval").baseValue = 0.2f;
        K(K_Cooldown).baseValue = 300;
        // Level 2 gives an AttackRate of 2 and a cost of 300 × 1.2 = 360.
        K("AttackRate").baseValue = 1 + level * 0.5f;
        K(K_ExpendMp).baseValue = 300 * (1 + this.level * 0.1f);
        K("frozePr").baseValue = 0;
        K("time").baseValue = 0;
    }

    protected override void ExplosionHurt(Body body)
    {
        if (K("frozePr").value.R())
        {
            // The frozen buff lasts K("time") seconds, and its id is built the same way on every
            // hit from this skill.
            var buff = new Buff(this, K("time").value);
            buff.id = uniqueID + "_" + id;
            buff.SetFrozen();
            body.buffController.AddBuff(buff);
        }
    }
}

public class Skill_C518101 : Skill_C518001
{
    public static new string Name => "毁灭II";

    public override string valueTips => base.valueTips + "\n" + "有" + K("frozePr").value.P(100) + "的概率冰冻" + K("time").value + "秒";

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        K("ContinueTime").baseValue = 3;
        K("HitInterval").baseValue = 0.2f;
        K(K_Cooldown).baseValue = 300;
        K("AttackRate").baseValue = 1 + level * 0.5f;
        // Cost falls with level here: level 4 gives 300 × 0.8 = 240.
        K(K_ExpendMp).baseValue = 300 * (1 - this.level * 0.05f);
        // Level 2 gives a frozePr of 0.2 and a 3-second freeze.
        K("frozePr").baseValue = level * 0.05f + 0.1f;
        K("time").baseValue = level + 1;
    }

    protected override void ExplosionHurt(Body body)
    {
        if (K("frozePr").value.R())
        {
            var buff = new Buff(this, K("time").value);
            buff.id = uniqueID + "_" + id;
            buff.SetFrozen();
            body.buffController.AddBuff(buff);
        }
    }
}
