/*
 * Ball skill that, when a ball hurts a body, collects every BurningBuffEffect on the target's
 * role. It deals one extra Hurt per effect and then destroys that effect. PropertyHandle sets the
 * K_BallHurtPR entry to 1 and AttactRate to 10.
 */
using System.Collections.Generic;

public class Skill_S1100007 : BallSkill
{
    public static string Name
    {
        get
        {
            return "灭火器";
        }
    }

         public override string valueTips
    {
        get
		{
			return "当球撞击被" + Buff.E(BuffEffectType.Burning) + "的敌人时，吞噬掉其" + Buff.E(BuffEffectType.Burning) + "效果并造成剩余时间的" + this.K("AttactRate").value.P(100f).T() + this.hurtElement.E + "伤害";
        }
    }

         protected override void PropertyHandle()
    {
        this.K(K_BallHurtPR).baseValue = 1f;
		this.K("AttactRate").baseValue = 10f;
	}

    protected override void BallHurt(HurtData data)
    {
        List<BuffEffect> _buffs = Buff.GetBuffEffect(data.sufferBody.role, typeof(BurningBuffEffect));
        // With no burning effects on the target, nothing extra is dealt.
        if (_buffs.Count == 0) { return; }

        foreach (var v in _buffs)
        {
            BurningBuffEffect _burning = v as BurningBuffEffect;
            // The burn's attack goes through M with currentTime / intervalTime and then with
            // AttactRate; for example, currentTime 2.5 and intervalTime 0.5 give 5.
            Hurt(data.sufferBody, _burning.attack.M(_burning.buff.currentTime / _burning.intervalTime).M(K("AttactRate").value));
            _burning.Destroy();
        }
    }
}
