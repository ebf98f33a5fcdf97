/*
 * A grade-3 ball skill that turns a ball hitting a body into a screen-wide strike. The strike
 * plays an explosion at the hit body, damages every body in bodyList at AttackRate, and gives each
 * of them a timed defense-lowering buff. UseHandle takes no arguments, so BallHit first stores the
 * hit body in a field, and UseHandle reads that field to place the effect.
 */
using DG.Tweening;
using UnityEngine;
public class Skill_30004 : BallSkill
{
    public static string Name { get { return "腐蚀强击"; } }
    public override string valueTips { get { return "攻击" + S(K(K_BallHitPR).value.P()) + "概率，降低全屏幕怪物护甲" + S(K("Armor").value) + "，造成全屏" + S(K("AttackRate").value.P()) + "伤害"; } }
    public override int grade { get { return 3; } }
    Body body;
    protected override void PropertyHandle()
    {
        K(K_BallShootPR).baseValue = 1;
        K(K_BallHitPR).baseValue = 0.02f;
        // Level 1 deals 0.4 times attack to each target.
        K("AttackRate").baseValue = level * 0.4f;
        K(K_Cooldown).baseValue = 1;
        K("DurationTimeBuff").baseValue = 5;
        // These are negative defense amounts, applied to each target by the buff in UseHandle.
        K("Armor").baseValueLevelList.Adds(-5f, -8f, -12f);
    }
    protected override void BallHit(Body body, Ball ball)
    {
        this.body = body;
        Use();
    }
    protected override void UseHandle()
    {
        CreateEffect(Effect.Boom3, body.effectPoint, 0.5f).transform.localScale = new Vector3(30, 30, 30);
        Hurt(bodyList, K("AttackRate").value);
        foreach (Body s_body in bodyList)
        {
            Buff buff = new Buff(this, K("DurationTimeBuff").value);
            buff.id = uniqueID + "_" + id;
            buff.SetProperty("defense", K("Armor").value, false);
            s_body.buffController.AddBuff(buff);
        }
    }
}
