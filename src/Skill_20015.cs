/*
 * Every ball hit gives the struck body a buff that raises its sufferAttack property by 0.01 *
 * level + 0.01 (0.02 at level 1) for 4 + 0.1 * level seconds.
 */
using Assets.Scripts.Utils;
public class Skill_20015 : BallSkill {
    public static string Name {
        get {
            return "死敌";
        }
    }

    public override string valueTips {
        get {
            return "每次怪物被球触碰，此怪物会受到额外伤害" + S(K("SufferAttack").value.P()) + "持续" + S(K("ContinueTime").value) + "秒";
        }
    }

    public override int grade {
        get {
            return 2;
        }
    }

    protected override void PropertyHandle() {
        K(K_BallHitPR).baseValue = 1f;
        K(K_BallShootPR).baseValue = 1f;
        K("ContinueTime").baseValue = 4 + level * 0.1f;
        K("SufferAttack").baseValue = level * 0.01f + 0.01f;
    }

    protected override void BallHit(Body body, Ball ball) {
        Buff buff = new Buff(this, K("ContinueTime").value);
        // The appended GUID gives each hit's buff its own id, unlike the skills that reuse
        // uniqueID_id.
        buff.id = uniqueID + "_" + id + "_" + NumberUtils.GetGuid();
        buff.SetProperty("sufferAttack", K("SufferAttack").value);
        body.buffController.AddBuff(buff);
    }
}
