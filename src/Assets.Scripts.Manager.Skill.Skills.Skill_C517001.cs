/*
 * Two active skills that add a timed buff set with SetInvincibility to the role's main body and
 * heal it by a share of its maximum HP. An active use and a BallShoot call both end in Trigger.
 * The II variant keeps the base setup and only changes cooldown, Attack and BallShootPR.
 * Skill_C517002 and Skill_C517003 write into C517001's BallShootPR and Attack keys.
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

public class Skill_C517001 : BallSkill, IActiveSkill
{
    public static string Name => "无敌";

    public override string valueTips => "无敌" + S(K("ContinueTime").value) + "秒" +
    "，回复" + S(K("HpRate").value.P(100)) + "的生命值，冷却时间" + S(K(K_Cooldown).value) + "，消耗" + S(K(K_ExpendMp).value);

    protected override void PropertyHandle()
    {
        this.SetActive();
        K(K_Cooldown).baseValue = 15;
        K(K_ExpendMp).baseValue = 120 * (1 + this.level * 0.05f);
        // Level 2 gives 3.5 seconds and an HpRate of 0.3.
        K("ContinueTime").baseValue = 2.5f + this.level * 0.5f;
        K("HpRate").baseValue = level * 0.05f + 0.2f;
        K("Attack").baseValue = 0;
        K(K_BallShootPR).baseValue = 0;
    }

    protected override void UseHandle()
    {
        base.UseHandle();

        this.Trigger();
    }

    protected override void BallShoot(BaseBall ball)
    {
        this.Trigger();
    }

    private void Trigger()
    {
        var buff = new Buff(this, K("ContinueTime").value);
        buff.id = uniqueID + "_" + id;
        buff.SetInvincibility();
        // Attack is 0 at base, so the attack bonus is added only when another write lifts it above
        // zero.
        if (K("Attack").value > 0)
        {
            buff.SetAttack(K("Attack").value);
        }
        buff.effectObject = Effect.Invincible;
        role.mainBody.buffController.AddBuff(buff);
        // With HpRate 0.3, hpMax 1000 and hp 400, the new HP is 400 + 300 = 700.
        role.mainBody.SetHP(role.mainBody.hp + role.mainBody.hpMax.Multiply(K("HpRate").value));
    }
}

public class Skill_C517101 : Skill_C517001
{
    public static new string Name => "无敌II";

    public override string valueTips => base.valueTips + "\n" +
        "普通攻击有" + S(K("BallShootPR").value.P(100)) + "的概率触发" + N(Skill_C517001.Name) + "\n" +
        "提高攻击力" + S(K("Attack").value.P(100));


    protected override void PropertyHandle()
    {
        // Runs the base setup first, then overrides: cooldown drops to 12, and level 5 gives
        // Attack 1.0 and a BallShootPR of 0.05.
        base.PropertyHandle();
        K(K_Cooldown).baseValue = 12;
        K(K_ExpendMp).baseValue = 120 * (1 + this.level * 0.05f);
        K("ContinueTime").baseValue = 2.5f + this.level * 0.5f;
        K("HpRate").baseValue = level * 0.05f + 0.2f;
        K("Attack").baseValue = level * 0.2f;
        K(K_BallShootPR).baseValue = level * 0.01f;
    }
}
