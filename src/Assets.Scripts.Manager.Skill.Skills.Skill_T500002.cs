/*
 * Ball skill whose hits add a five-second frost buff with a −0.5 MoveSpeedBuff to the struck body,
 * plus a sufferAttack property taken from K("SufferAttackBuff").
 */
using Assets.Scripts.Manager.Skill.Effector;
using UnityEngine;

/// <summary>
/// 冰冻
/// </summary>
public class Skill_T500002 : BallSkill
{
    public static string Name => "冰";

    protected override void PropertyHandle()
    {
        K(K_BallShootPR).baseValue = 1;
        effectURL = "Stage/Missile/Ball/Skill3003BallPreb";

        K("DurationTimeBuff").baseValue = 5;
        K("MoveSpeedBuff").baseValue = -0.5f;
        K(K_BallHitPR).baseValue = 1;
    }

    protected override void BallHit(Body body, Ball ball)
    {
        var buff = new Buff(this, K("DurationTimeBuff").value);
        buff.id = uniqueID + "_" + id;
        buff.SetFrost(K("MoveSpeedBuff").value);
        // Passes false as SetProperty's last argument.
        buff.SetProperty("sufferAttack", K("SufferAttackBuff").value, false);
        body.buffController.AddBuff(buff);
    }
}
