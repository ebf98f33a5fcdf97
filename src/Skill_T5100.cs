/*
 * Defines combat skills that hook role events. OnHurtBody modifies the HurtData it receives. Loop
 * re-checks a threshold each update and adds or removes a buff keyed by the skill id. BallHit and
 * OnTriggerEnter react to collisions. The tunable values are stored in K keys set in
 * PropertyHandle, mostly scaled by level, and valueTips reads the same keys. Skill_T5103 attaches
 * a nested MonoBehaviour to each monster it catches; the component animates a shrink, a move to
 * the bottom and a regrow, then removes itself.
 */
using System.Numerics;
using UnityEngine;
using DG.Tweening;

public class Skill_T5100 : Skill
{
    public static string Name { get { return "隐秘一击"; } }

    public override string valueTips
    {
        get
        {
            return "对生命值为" + S(K("life").value.P()) + "的目标暴击率提高" + S(K("criticalChance").value.P());
        }
    }
    public override int maxLevel { get { return 1; } }
    protected override void PropertyHandle()
    {
        K("life").baseValue = 1f;
        K("criticalChance").baseValue = 0.5f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        // life is 1, so only targets at full health qualify. For example, hp 100 of 100 gives a
        // ratio of 1, which is at least 1, so 0.5 is added to criticalChance; hp 99 of 100 gives
        // 0.99 and adds nothing.
        if (data.sufferBody.hp.Ratio(data.sufferBody.hpMax) >= K("life").value)
        {
            data.criticalChance += K("criticalChance").value;
        }
    }
}

public class Skill_T5101 : Skill
{
    public static string Name { get { return "魔法溢出"; } }
    public override string valueTips
    {
        get
        {
            return "当魔法值高于" + S(K("mp").value.P()) + "时,攻击力提升" + S(K("attack").value.P());
        }
    }
    public override int maxLevel { get { return 5; } }

    protected override void PropertyHandle()
    {
        K("mp").baseValue = 0.8f;
        // At level 5 the bonus is 0.5 + 5 * 0.02 = 0.6.
        K("attack").baseValue = 0.5f + level * 0.02f;
    }
    protected override void Loop()
    {
        // The test is strictly greater, so at exactly 0.8 of max MP the else branch runs and
        // removes the buff.
        var j = role.mp / role.mpMax > K("mp").value;
        var b = role.buffController.HasBuff(id);
        if (j)
        {
            // The HasBuff guard keeps a single buff alive. Without it a new buff would be added on
            // every Loop call while MP stays high.
            if (!b)
            {
                Buff buff = new Buff(this, K("Time").value);
                buff.id = id;
                buff.SetProperty("attack", K("attack").value, true);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            // This removal runs on every Loop call while MP is at or below the threshold, whether
            // or not the buff exists.
            role.buffController.RemoveBuff(id);
        }
    }
}

public class Skill_T5102 : Skill
{
    public static string Name { get { return "绝境"; } }

    public override string valueTips
    {
        get
        {
            return "当生命值低于" + S(K("life").value.P()) + "时,所有攻击必定暴击";
        }
    }
    public override int maxLevel { get { return 5; } }
    protected override void PropertyHandle()
    {
        // At level 5 the threshold is 0.2 + 5 * 0.01 = 0.25, and the check below uses strict
        // less-than.
        K("life").baseValue = 0.2f + level * 0.01f;
        K("criticalChance").baseValue = 1;
    }
    protected override void Loop()
    {
        if ((role.mainBody.hp.Ratio(role.mainBody.hpMax) < K("life").value))
        {
            if (!role.buffController.HasBuff(id))
            {
                // The duration is very long, so removal is driven by the else branch once HP rises
                // back to the threshold or above.
                Buff buff = new Buff(this, 9999);
                buff.id = id;
                buff.SetProperty("criticalChance", K("criticalChance").value, false);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            role.buffController.RemoveBuff(id);
        }
    }
}

public class Skill_T5103 : BallSkill
{
    public static string Name { get { return "黑洞"; } }

    public override string valueTips
    {
        get
        {
            return "每次碰撞有" + S(K(K_BallHitPR).value.P()) + "的概率释放一个黑洞将敌人传送到底部";
        }
    }
    public override int maxLevel { get { return 5; } }
    protected override void PropertyHandle()
    {
        // The chance is 0.01 per level, so level 5 gives 0.05.
        K(K_BallHitPR).baseValue = level * 0.01f;
        K("Radius").baseValue = 1;
    }
    protected override void BallHit(Body body, Ball ball)
    {
        var boom = ObjectProp.Instantiate(Effect.DarkBoom, MonoSingleton<SceneManager>.Instance.effectBox, "");
        boom.transform.position = ball.transform.position;
        boom.transform.localScale = new UnityEngine.Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
        boom.AddComponent<ParticleAutoDestruction>();
        // The search radius scales with the same Radius value as the visual: Radius 1 gives 6
        // world units. The mask is built from the "Monster" layer, so only colliders on that layer
        // are returned.
        Collider2D[] hitColliders = UnityEngine.Physics2D.OverlapCircleAll(boom.transform.position, 6f * K("Radius").value, 1 << UnityEngine.LayerMask.NameToLayer("Monster"));
        foreach (var x in hitColliders)
        {
            OnTriggerMonsterEnter(x);
        }
    }

    void OnTriggerMonsterEnter(Collider2D collider)
    {
        var body = collider.GetComponent<Body>();
        // A role that already carries the effect component is skipped, so two overlapping blasts
        // cannot stack a second teleport on the same role.
        if (body
            && body.role.gameObject.GetComponent<Skill_T5103_Effect>() == null
            && IsAttackLayer(body.gameObject)
            && !body.role.irresistible)
        {
            body.role.gameObject.AddComponent<Skill_T5103_Effect>();
        }
    }

    class Skill_T5103_Effect : UnityEngine.MonoBehaviour
    {
        UnityEngine.Vector3 temp;
        void Start()
        {
            // The starting scale is saved so the regrow tween returns the role to it.
            temp = transform.localScale;
            transform.DOScale(UnityEngine.Vector3.zero, 0.5f).OnComplete(() =>
            {
                transform.DOScale(temp, 0.5f).OnComplete(() =>
                {
                    Destroy(this);
                });
                // The move runs when the shrink ends, while the role is at zero size, right after
                // the regrow tween starts. When the regrow finishes, Destroy removes only this
                // component, so the role can be caught again.
                MonoSingleton<MissionManager>.Instance.currentScene.sceneController.RandomBottom(transform);
            });
        }
    }
}

public class Skill_T5104 : Skill
{
    public static string Name { get { return "不可侵犯"; } }

    public override string valueTips
    {
        get
        {
            return "当有敌人与你相撞时,释放一道冲击波,对所有敌人造成" + S(K("AttackRate").value.P()) + "伤害,冷却" + S(K("Cooldown").value) + "秒";
        }
    }
    public override int maxLevel { get { return 5; } }

    protected override void PropertyHandle()
    {
        // At level 5 the rate is 3 + 5 * 0.2 = 4, which P displays as a percentage.
        K("AttackRate").baseValue = 3f + level * 0.2f;
        K("Cooldown").baseValue = 60f;
    }
    protected override void OnTriggerEnter(GameProp p, Collider2D c)
    {
        // After one blast isCooling is true, and monster collisions do nothing until it clears.
        if (!isCooling)
        {
            var body = c.GetComponent<Body>();
            if (body)
            {
                if (body.role is Monster)
                {
                    CreateEffect(Effect.Boom3, body.effectPoint, 0.5f).transform.localScale = new UnityEngine.Vector3(30f, 30f, 30f);
                    // The blast damages every body in bodyList, not just the one that collided.
                    Hurt(bodyList, K("AttackRate").value);
                    isCooling = true;
                }
            }
        }
    }
}

public class Skill_T5105 : Skill
{
    public static string Name { get { return "压力光环"; } }

    public override string valueTips
    {
        get
        {
            return "每秒对上半区的敌人造成" + S(K("AttackRate").value.P()) + "的伤害";
        }
    }
    public override int maxLevel { get { return 5; } }

    protected override void PropertyHandle()
    {
        K("AttackRate").baseValue = level * 0.01f + 0.2f;
        time = 0f;
    }
    private float time;
    protected override void Loop()
    {
        time += UnityEngine.Time.deltaTime;
        // Resetting to 0 instead of subtracting 1 drops any overshoot, so the ticks land slightly
        // more than one second apart.
        if (time > 1f)
        {
            time = 0f;
            foreach (Body b in bodyList)
            {
                Debug.Log(b.role.transform.position.y);
                // A body counts as upper half when its role's world y position is above 0.
                if (b.role.transform.position.y > 0)
                {
                    Hurt(b, K("AttackRate").value);
                }
            }
        }
    }
}

/// <summary>
/// * 球的第一次碰撞造成大量伤害
/// </summary>
public class Skill_T5106 : BallSkill
{
    public static string Name { get { return "破天"; } }

    public override string valueTips
    {
        get
        {
            return "球的第一次碰撞造成" + S(K("attack").value.P()) + "的伤害";
        }
    }
    public override int maxLevel { get { return 5; } }
    protected override void PropertyHandle()
    {
        K("Pr").baseValue = 1;
        // At level 5 the multiplier is 5 * 0.1 + 3.5 = 4.
        K("attack").baseValue = level * 0.1f + 3.5f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        // Only hits that carry a ball whose isDamage flag is still false get the multiplier, which
        // matches the first-collision rule in the summary.
        if (data.ball != null
            && !data.ball.isDamage
            && K("Pr").value.R())
        {
            data.attack = data.attack.Multiply(K("attack").value);
        }
    }
}

/// <summary>
/// * 对生命低于一定比例的敌人造成大量伤害
/// </summary>
public class Skill_T5107 : BallSkill
{
    public static string Name { get { return "终结"; } }

    public override string valueTips
    {
        get
        {
            return "对生命值低于" + S(K("life").value.P()) + "的怪物造成额外" + S(K("attack").value.P()) + "的伤害";
        }
    }
    public override int maxLevel { get { return 5; } }

    protected override void PropertyHandle()
    {
        K("life").baseValue = level * 0.01f + 0.2f;
        K("attack").baseValue = level * 0.1f + 3.5f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        // The comparison is strict. At level 5 a target below 0.25 of max HP takes attack
        // multiplied by 4.
        if (data.sufferBody.hp.Ratio(data.sufferBody.hpMax) < K("life").value)
        {
            data.attack = data.attack.Multiply(K("attack").value);
        }
    }
}
