/// <summary>
/// When a monster dies, BallKill triggers the inherited ThunderCircle1 field at the monster's
/// effect point. PropertyHandle sets the kill chance to 0.01 * level + 0.04 (0.05 at level 1), a
/// 1-second field that ticks every 0.2 seconds, AttackRate 0.5 * level + 0.5, Radius 0.4 and a
/// 3-second cooldown.
/// </summary>
public class Skill_20017 : BallProduceSkill {
    public static string Name {
        get {
            return "静电";
        }
    }

    public override string simpleTips {
        get {
            return "怪物死亡后有一定几率在原地释放一个电力场";
        }
    }

    public override string valueTips {
        get {
            return "怪物死亡后有" + S(K(K_BallKillPR).value.P()) + "几率在原地释放一个范围" + S(K("Radius").value.P()) + "的电力场,每" + S(K("HitInterval").value) + "秒造成" + S(K("AttackRate").value.P()) + "伤害";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        effectObj = Effect.ThunderCircle1;
        K(K_BallKillPR).baseValue = level * 0.01f + 0.04f;
        K("ContinueTime").baseValue = 1f;
        K("HitInterval").baseValue = 0.2f;
        K("AttackRate").baseValue = level * 0.5f + 0.5f;
        K("Radius").baseValue = 0.4f;
        K(K_Cooldown).baseValue = 3f;
    }

    protected override void BallKill(Body body) {
        EffectTrigger(body.effectPoint);
    }
}
