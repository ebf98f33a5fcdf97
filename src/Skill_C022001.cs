/*
 * Turns a ball shot into a repeating blast. BallShoot calls Use, and UseHandle sets cycleTime, a
 * cycleCount of 15 and isCycleLoop, then creates the effect. Each CycleLoop then applies
 * SE.repelBlast to every body in bodyList. PropertyHandle sets up repelBlast with blastAttack (0.9
 * at level 2) and Stuntime 3.
 */
using UnityEngine;

public class Skill_C022001 : BallSkill
{
    public static new string Name => "地爆冲击";

    public override string valueTips => "对所有敌人每秒造成" + K("blastAttack").value.P(100).T() + hurtElement.E + "伤害，持续" + 5f.T() + "秒" +
        "\n" + Buff.E(BuffEffectType.Repel) + "敌人，" + cooldownTip;

    protected override void PropertyHandle()
    {
        K("time").baseValue = 0.3f;
        K("Stuntime").baseValue = 3;
        K("blastAttack").baseValue = 0.5f + level * 0.2f;
        SE.repelBlast.Init(K("blastAttack").value, K("Stuntime").value, 15f);
        K(K_BallShootPR).baseValue = 0.05f;
        K(K_Cooldown).baseValue = 20;
    }

    protected override void BallShoot(BaseBall ball)
    {
        Use();
    }

    protected override void UseHandle()
    {
        cycleTime = K("time").value;
        cycleCount = 15;
        isCycleLoop = true;
        CreateEffect(Effect.EarthBoom1, Vector2.zero, -1, null);
    }

    protected override void CycleLoop()
    {
        foreach (var b in bodyList)
        {
            SE.repelBlast.Use(b);
        }
    }
}
