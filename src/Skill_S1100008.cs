/*
 * Ball skill that, on a ball hit, gathers Monster-layer bodies within radius 10 of the ball and
 * destroys every PalsyBuffEffect on them, counting each one. It then hurts each gathered body by
 * AttactRate times that count. PropertyHandle sets K_BallHitPR to 0.1 and AttactRate to 5.
 */
using System.Collections.Generic;

using UnityEngine;

public class Skill_S1100008 : BallSkill
{
    public static string Name
    {
        get
        {
            return "引雷针";
        }
    }

         public override string valueTips
    {
        get
		{
			return "当球撞击时有概率吸收周围怪物身上" + Buff.E(BuffEffectType.Palsy) + "效果并造成爆炸，每吸收一个就会对周围造成" + this.S(this.K("AttactRate").value.P(100f)) + this.hurtElement.E + "伤害";
        }
    }

         protected override void PropertyHandle()
    {
        this.K(K_BallHitPR).baseValue = 0.1f;
		this.K("AttactRate").baseValue = 5f;
	}

       protected override void BallHit(Body body, Ball ball)
    {
        // The mask has only the Monster layer's bit set, so bodies on other layers are not
        // gathered.
        List<Body> _monsters = GetOverlapCircleBody(ball.transform.position, 10f, 1 << LayerMask.NameToLayer("Monster"));
        int _num = 0;
        foreach (var v in _monsters)
        {
            List<BuffEffect> _list = Buff.GetBuffEffect(v.role, typeof(PalsyBuffEffect));
            foreach (var vv in _list)
            {
                vv.Destroy();
                _num++;
            }
        }

        // If no effects were removed, nothing is dealt; otherwise three removed effects with
        // AttactRate 5 give 15 to each gathered body.
        if (_num <= 0) { return; }

        foreach (var v in _monsters)
        {
            Hurt(v, this.K("AttactRate").value * _num);
        }
    }
}
