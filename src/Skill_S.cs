/*
 * Defines item-style skills for the player role. PropertyHandle seeds each skill's numbers, either
 * through SetRoleProperty for plain stat bonuses or by writing K(key).baseValue, and most
 * valueTips read K(key).value back for the tooltip. Conditional bonuses are run from Loop or
 * CycleLoop as a Buff whose id is set to the skill's id, so HasBuff and RemoveBuff look up that
 * buff by id. The buff is added while a health, mana or shield condition holds and removed when
 * the condition fails. Hit-time effects change the HurtData in OnHurtBody or the ball in
 * CollisionPartHandle. The event-based skills here subscribe in Init and, in Destroy, call
 * base.Destroy before removing their listener.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

#region 被动技能【攻击】【防御】【恢复】【能量】【速度】【暴击】【伤害】
/// <summary>
/// 小苹果
/// </summary>
public class Skill_S1000000 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小苹果"; } }
    //=================程序属性====================
    public override string valueTips { get { return "攻击力提高" + S(Extension.P(K("attack").value, 100f)); } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // This is a 5 percent increase with no level scaling. The tooltip shows it as 5 through Extension.P
        // with a factor of 100.
        SetRoleProperty("attack", 0.05f, true);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

#endregion

#region 法术效果【合金弹头】【魔法弹头】【幸运船长】【神圣钻头】【假死药水】

/// <summary>
/// 老虎面具
/// </summary>
public class Skill_S1001001 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "老虎面具"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当血量为" + Extension.T(100) + "%时，" + hurtElement.E + "伤害提高" + S(Extension.P(K("physicalAttack").value, 100f)); } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        physical =  1;
        K("physicalAttack").baseValue = 0.6f;
    }
    protected override void Loop()
    {
        // Ratio of the main body's current HP to its maximum. The bonus applies only at 1 or
        // above, which means full health. A single point of damage, for example 999 of 1000, drops
        // the ratio below 1, and the else branch removes the buff.
        if (BigIntegerUtils.Ratio(role.mainBody.hp, role.mainBody.hpMax) >= 1)
        {
            // The HasBuff guard keeps one buff per skill id. A new Buff is built only when none
            // with this id is on the role, so repeated Loop calls at full health do not stack it.
            if (!role.buffController.HasBuff(id))
            {
                var buff = new Buff(this, 1);
                buff.id = id;
                // The buff copies K("physicalAttack").value when it is created. A later change to
                // that value reaches the role only after the buff has been removed and rebuilt.
                buff.SetProperty("physicalAttack", K("physicalAttack").value, false);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            role.buffController.RemoveBuff(id);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}


/// <summary>
/// 菜刀
/// </summary>
public class Skill_S1001002 : BallSkill {
    //=================程序属性====================
    #region
    public static string Name { get { return "菜刀"; } }
    //=================程序属性====================
    public override string valueTips { get { return "对生命值低于" + S(Extension.P(K("life").value, 100f)) + "的怪物造成额外" + S(Extension.P(K("attack").value, 100f)) + "的" + hurtElement.E + "伤害"; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("life").baseValue = 0.2f;
        K("attack").baseValue = 5.5f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        // Uses the struck body's HP ratio, not the player's. The comparison is strict, so a target
        // whose ratio exactly equals K("life").value gets no bonus. Example: 150 of 1000 is 0.15,
        // which is below 0.2, so the bonus applies.
        if (BigIntegerUtils.Ratio(data.sufferBody.hp, data.sufferBody.hpMax) < K("life").value)
        {
            // Replaces data.attack with its product by K("attack").value. With 5.5, an attack of
            // 100 becomes 550.
            data.attack = BigIntegerUtils.Multiply(data.attack, K("attack").value);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 魔法容器
/// </summary>
public class Skill_S1001003 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "魔法容器"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当魔法值高于" + S(Extension.P(K("mp").value, 100f)) + "时，攻击力提升" + S(Extension.P(K("Rate").value, 100f)); } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("mp").baseValue = 0.8f;
        // Rate starts at 0.5 and grows by 0.02 per level, so level 3 gives 0.56.
        K("Rate").baseValue = 0.5f + level * 0.02f;
        K("Time").baseValue = 3;
    }
    protected override void Loop()
    {
        // Compares the role's mana fraction with K("mp").value. The check is strict, so mana
        // sitting exactly at that fraction takes the else branch and removes the buff.
        if (role.mp / role.mpMax > K("mp").value)
        {
            if (!role.buffController.HasBuff(id))
            {
                // K("Time").value is passed as the Buff's second argument. The attack bonus is the
                // Rate value read at this moment and is not refreshed while the buff exists.
                var buff = new Buff(this, K("Time").value);
                buff.id = id;
                buff.SetProperty("attack", K("Rate").value, true);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            role.buffController.RemoveBuff(id);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 粉红鸡冠
/// </summary>
public class Skill_S1001004 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "粉红鸡冠"; } }
    //=================程序属性====================
    public override string valueTips { get { return "对生命值为" + S(Extension.P(K("life").value, 100f)) + "以上的目标暴击率提高" + S(Extension.P(K("criticalChance").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("life").baseValue = 0.8f;
        K("criticalChance").baseValue = 0.5f;
    }
    protected override void OnHurtBody(HurtData data)
    {
        // Checks the target's health, not the role's. Example: a full-health target has ratio 1,
        // and 1 is at least 0.8, so 0.5 is added to criticalChance. Only this HurtData changes, so
        // the increase lasts for this one hit.
        if (BigIntegerUtils.Ratio(data.sufferBody.hp, data.sufferBody.hpMax) >= K("life").value)
        {
            data.criticalChance += K("criticalChance").value;
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 黄金羽毛
/// </summary>
public class Skill_S1001005 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "黄金羽毛"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当生命值低于" + S(Extension.P(K("life").value, 100f)) + "时，所有攻击必定暴击"; } }


    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("life").baseValue = 0.2f;
        K("criticalChance").baseValue = 1;
    }
    protected override void Loop()
    {
        // When the role's own health is below K("life").value, for example 150 of 1000 = 0.15 <
        // 0.2, the buff is added. At 0.2 or above, the else branch removes it.
        if (BigIntegerUtils.Ratio(role.mainBody.hp, role.mainBody.hpMax) < K("life").value)
        {
            if (!role.buffController.HasBuff(id))
            {
                // This buff passes 9999 where other buffs pass 1. Taking it off is left to the
                // else branch below, once health recovers.
                var buff = new Buff(this, 9999);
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
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 巨魔雕像
/// </summary>
public class Skill_S1001006 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "巨魔雕像"; } }
    //=================程序属性====================
    public override string valueTips { get { return "生命值越低攻击速度越快"; } }


    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("life").baseValue = 0.2f;
        K("criticalChance").baseValue = 1;
    }
    protected override void Loop()
    {
        // The buff is replaced on every tick, so the speed bonus stays active. The value is
        // recomputed each time it is re-added.
        role.buffController.RemoveBuff(id);
        if (!role.buffController.HasBuff(id))
        {
            var buff = new Buff(this, 1);
            buff.id = id;
            // The bonus is the missing HP fraction. At 300 of 1000 HP it is 1 - 0.3 = 0.7, and at
            // full health it is 0.
            buff.SetProperty("attackSpeed", 1 - BigIntegerUtils.Ratio(role.mainBody.hp, role.mainBody.hpMax), true);
            role.buffController.AddBuff(buff);
        }
        else
        {
            role.buffController.RemoveBuff(id);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 企鹅面具
/// </summary>
public class Skill_S1001007 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "企鹅面具"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当血量为" + Extension.T(100) + "%时，" + hurtElement.E + "伤害提高" + S(Extension.P(K("iceAttack").value, 100f)); } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        ice = 1;
        K("iceAttack").baseValue = 0.6f;
    }
    protected override void Loop()
    {
        // Same full-health gate and single-buff pattern as the physical mask, applied to iceAttack
        // with K("iceAttack").value.
        if (BigIntegerUtils.Ratio(role.mainBody.hp, role.mainBody.hpMax) >= 1)
        {
            if (!role.buffController.HasBuff(id))
            {
                var buff = new Buff(this, 1);
                buff.id = id;
                buff.SetProperty("iceAttack", K("iceAttack").value, false);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            role.buffController.RemoveBuff(id);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 凤凰面具
/// </summary>
public class Skill_S1001008 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "凤凰面具"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当血量为" + Extension.T(100) + "%时，" + hurtElement.E + "伤害提高" + S(Extension.P(K("fireAttack").value, 100f)); } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        fire = 1;
        K("fireAttack").baseValue = 0.6f;
    }
    protected override void Loop()
    {
        // Same full-health gate as the other masks, here for fireAttack. Any HP below maximum
        // removes the buff.
        if (BigIntegerUtils.Ratio(role.mainBody.hp, role.mainBody.hpMax) >= 1)
        {
            if (!role.buffController.HasBuff(id))
            {
                var buff = new Buff(this, 1);
                buff.id = id;
                buff.SetProperty("fireAttack", K("fireAttack").value, false);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            role.buffController.RemoveBuff(id);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 皮卡丘面具
/// </summary>
public class Skill_S1001009 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "皮卡丘面具"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当血量为" + Extension.T(100) + "%时，" + hurtElement.E + "伤害提高" + S(Extension.P(K("thunderAttack").value, 100f)); } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        thunder = 1;
        K("thunderAttack").baseValue = 0.6f;
    }
    protected override void Loop()
    {
        // Same full-health gate as the other masks, here for thunderAttack. The buff value is read
        // from K("thunderAttack") when the buff is created.
        if (BigIntegerUtils.Ratio(role.mainBody.hp, role.mainBody.hpMax) >= 1)
        {
            if (!role.buffController.HasBuff(id))
            {
                var buff = new Buff(this, 1);
                buff.id = id;
                buff.SetProperty("thunderAttack", K("thunderAttack").value, false);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            role.buffController.RemoveBuff(id);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
#endregion

#region 魔法球【魔力之环】

/// <summary>
/// 黑暗魔法球
/// </summary>
public class Skill_S1002000 : BallSkill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "黑暗魔法球"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每次碰撞有" + S(Extension.P(K(K_BallHitPR).value, 100f)) + "的概率释放一个黑洞将敌人传送到底部"; } }


    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // K(K_BallHitPR) is the per-collision chance that the tooltip prints. Radius sets both the
        // size of the effect and the search area in BallHit.
        K(K_BallHitPR).baseValue = 0.02f;
        K("Radius").baseValue = 2;
    }
    /// <summary>
    /// Added to a hit monster's role object, where it both plays the animation and marks the role.
    /// Start shrinks the object to zero over 0.5 s with DOTween, then grows it back to the saved
    /// scale over 0.5 s, then destroys only this component. While the component is present,
    /// OnTriggerMonsterEnter skips that role.
    /// </summary>
    class Skill_S100007_Effect : MonoBehaviour
    {
        private Vector3 temp;
        void Start()
        {
            // Saves the scale before shrinking, so the grow-back restores the original size rather
            // than a fixed one.
            temp = transform.localScale;
            transform.DOScale(Vector3.zero, 0.5f).OnComplete(() =>
            {
                transform.DOScale(temp, 0.5f).OnComplete(() =>
                {
                    // Destroy(this) removes the component, not the monster's GameObject. This
                    // clears the marker, so a later hit can affect the same role again.
                    Destroy(this);
                });
                // Runs in the same callback that starts the grow-back, so the role is moved while
                // its scale is still zero.
                MissionManager.Instance.currentScene.sceneController.RandomBottom(transform);
            });
        }
    }
    protected override void BallHit(Body body, Ball ball)
    {
        GameObject go = ObjectProp.Instantiate(Effect.DarkBoom, SceneManager.Instance.effectBox, "");
        go.transform.position = ball.transform.position;
        // The visual size is Radius on all three axes, so 2 gives a scale of (2, 2, 2).
        go.transform.localScale = new Vector3(K("Radius").value, K("Radius").value, K("Radius").value);
        go.AddComponent<ParticleAutoDestruction>();

        // The search radius is six times Radius, which is 12 with Radius 2, centred on the effect.
        // The bit mask restricts the overlap to colliders on the Monster layer.
        foreach (var collider2d in Physics2D.OverlapCircleAll(go.transform.position, 6 * K("Radius").value, 1 << LayerMask.NameToLayer("Monster")))
        {
            OnTriggerMonsterEnter(collider2d);
        }
    }
    /// <summary>
    /// Each check must pass in turn: the collider has a Body, its role does not already carry the
    /// effect, IsAttackLayer accepts the body, and the role is not irresistible. AddComponent
    /// attaches immediately, so a role with several colliders in one overlap result is sent only
    /// once.
    /// </summary>
    void OnTriggerMonsterEnter(Collider2D collider)
    {
        var body = collider.GetComponent<Body>();
        if (body)
            if (!body.role.gameObject.GetComponent<Skill_S100007_Effect>())
                if (IsAttackLayer(body.gameObject))
                    if (!body.role.irresistible)
                    {
                        body.role.gameObject.AddComponent<Skill_S100007_Effect>();
                    }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 充满力量的弹珠
/// </summary>
public class Skill_S1002001 : BallSkill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "充满力量的弹珠"; } }
    //=================程序属性====================
    public override string valueTips { get { return "球的第一次碰撞造成" + S(Extension.P(K("attack").value, 100f)) + "的" + hurtElement.E + "伤害"; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // K("Pr").value is what Extension.R receives in OnHurtBody. K("attack").value is the
        // multiplier applied to the hit.
        K("Pr").baseValue = 1;
        K("attack").baseValue = 3.5f;
    }

    protected override void OnHurtBody(HurtData data)
    {
        // Applies only when the hit carries a ball whose isDamage flag is still false, and only
        // when Extension.R(K("Pr").value) is true. A hit with a null ball is left unchanged. With
        // 3.5, an attack of 100 becomes 350.
        if (data.ball != null)
            if (!data.ball.isDamage)
                if (Extension.R(K("Pr").value))
                    data.attack = BigIntegerUtils.Multiply(data.attack, K("attack").value);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 篮球
/// </summary>
public class Skill_S1002002 : BallSkill {
    //=================程序属性====================
    #region
    public static string Name { get { return "篮球"; } }
    //=================程序属性====================
    public override string valueTips { get { return "球的每弹一次伤害提高" + S(Extension.P(K("attack").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("attack").baseValue = 0.2f;
    }
    protected override void CollisionPartHandle(BallCollision bc)
    {
        // Adds M(attack * useLife, K("attack").value) to the ball's own attack field. Each call
        // starts from the attack left by the previous calls on the same ball, so the increases
        // build on one another.
        bc.ball.attack += BigIntegerExtensions.M(bc.ball.attack * bc.ball.useLife, K("attack").value);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
#endregion

#region 魔法球【魔力之环】
/// <summary>
/// 卡通盾牌
/// </summary>
public class Skill_S1003000 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "卡通盾牌"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每" + S(K("Cooldown").value) + "秒获得" + S(K("Shield").value) + "层免伤"; } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        autoUse = true;
        K("Shield").baseValue = 3;
        // K("Cooldown") set to 10 is the interval the tooltip prints, and K("Shield") is the
        // number of layers granted per use.
        K("Cooldown").baseValue = 10;
    }
    protected override void UseHandle()
    {
        // The int cast truncates, so 3.9 would add 3 layers. The shield is added to rather than
        // set, so unspent layers stack with new ones.
        role.mainBody.shield += (int)K("Shield").value;
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 速效救心丸
/// </summary>
public class Skill_S1003001 : Skill {
    //=================程序属性====================
    #region
    public static string Name { get { return "速效救心丸"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当受到致命攻击时避免死亡并回复至" + S(Extension.P(K("life").value, 100f)) + "最大生命值，" + cooldownTip; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        autoUse = true;
        K("life").baseValue = 1;
        K(K_Cooldown).baseValue = 120;
    }
    protected override void OnSelfDying(HurtData data)
    {
        // Routes through Use, the same entry point as any other use of this skill. K_Cooldown is
        // set to 120 in PropertyHandle.
        Use();
    }
    protected override void UseHandle()
    {
        var buff = new Buff(this,2f);
        buff.id = id;
        buff.SetInvincibility();
        role.buffController.AddBuff(buff);
        // HP is set rather than added: hpMax times K("life").value, so 1 restores 1000 of 1000 and
        // 0.5 would give 500. The invincibility buff is added first and carries the skill's id.
        role.mainBody.SetHP(BigIntegerUtils.Multiply(role.mainBody.hpMax, K("life").value));
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 胜利的旗帜
/// </summary>
public class Skill_S1003002 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "胜利的旗帜"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当小鸡有免伤时，" + hurtElement.E + "伤害提高" + S(Extension.P(K("Attack").value, 100f)); } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("Attack").baseValue = 0.5f;
    }
    protected override void Loop()
    {
        // Any shield above zero keeps the attack buff, and a shield of 0 removes it. The value is
        // read from K("Attack"), while the buff property key is lowercase "attack".
        if (role.mainBody.shield > 0)
        {
            if (role.buffController.HasBuff(id)== false)
            {
                var buff = new Buff(this, 9999);
                buff.id = id;
                buff.SetProperty("attack", K("Attack").value, true);
                role.buffController.AddBuff(buff);
            }
        }
        else
        {
            role.buffController.RemoveBuff(id);  
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 稻草人
/// </summary>
public class Skill_S1003003 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "稻草人"; } }
    //=================程序属性====================
    public override string valueTips { get { return "当有敌人接近你时，释放一道冲击波，对所有敌人造成" + S(Extension.P(K("AttackRate").value, 100f)) + hurtElement.E+"伤害，" + cooldownTip; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("AttackRate").baseValue = 3;
        K("Cooldown").baseValue = 60;
    }
    protected override void OnTriggerEnter(GameProp p, Collider2D c)
    {
        // Entries are ignored while isCooling is true. Only a collider whose Body belongs to a
        // Monster starts a wave.
        if (!isCooling)
        {
            var body = c.GetComponent<Body>();
            if (body)
                if (body.role is Monster)
                {
                    // The effect appears at the entering monster's effectPoint and is enlarged to
                    // scale 30 on every axis.
                    CreateEffect(Effect.Boom3, body.effectPoint, 0.5f).transform.localScale = new Vector3(30, 30, 30);
                    // Damage goes to every body in bodyList, not only the one that entered, at
                    // K("AttackRate").value (3 seeded).
                    Hurt(bodyList, K("AttackRate").value);
                    // Setting isCooling here stops a second monster from triggering another wave
                    // right away, because the check above reads this flag.
                    isCooling = true;
                }
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 闪避护符
/// </summary>
public class Skill_S1003004 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "闪避护符"; } }
    //=================程序属性====================
    public override string valueTips { get { return S(Extension.P(K("dodge").value, 100f)) + "闪避"; } }



    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // A flat 0.25 is stored under dodge, and the tooltip reads K("dodge") with the same key.
        SetRoleProperty("dodge", 0.25f, false);
    }


    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
#endregion


#region 魔力之斧【护身法典】
/// <summary>
/// 瘟疫瓶子
/// </summary>
public class Skill_S1004000 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "瘟疫瓶子"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每秒对上半区的敌人造成" + S(Extension.P(K("attack").value, 100f)) + "的" + hurtElement.E + "伤害"; } }
    /// <summary>
    /// Seconds accumulated since the last damage pulse. PropertyHandle resets it to 0, which
    /// restarts the interval.
    /// </summary>
    float time;

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("attack").baseValue = 0.3f;
        time = 0;
    }
    protected override void Loop()
    {
        time += Time.deltaTime;
        // The check is strict (> 1), and the timer is reset to 0 rather than reduced by 1, so any
        // overshoot is dropped. Pulses therefore come slightly more than a second apart: at 0.03 s
        // per frame the 34th frame fires, at about 1.02 s.
        if (time > 1f)
        {
            time = 0;
            foreach (var body in bodyList)
            {
                Debug.Log(body.role.transform.position.y);
                // Only bodies whose role is above world y = 0 are hurt, each by K("attack").value.
                // The Debug.Log above prints that y for every body on every pulse.
                if (body.role.transform.position.y > 0)
                {                
                    Hurt(body, K("attack").value);
                }
            }
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 木棒
/// </summary>
public class Skill_S1004001 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "木棒"; } }
    //=================程序属性====================
    public override string valueTips { get { return "敲一下每个进场的怪物，造成" + S(Extension.P(K("attack").value, 100f)) + hurtElement.E + "伤害"; } }

    //=================公开方法=====================
    #region
    public override void Init()
    {
        // The listener is removed in Destroy, so monsters added after the skill is gone are not
        // hit.
        mission.onAddMonster.AddListener(OnAddMonster);
    }
    void OnAddMonster(Monster m)
    {
        // Hits each newly added monster's mainBody once, at K("attack").value (0.5 seeded).
        Hurt(m.mainBody, K("attack").value);
    }
    protected override void PropertyHandle()
    {
        K("attack").baseValue = 0.5f;
    }
    public override void Destroy()
    {
        base.Destroy();
        // Removal follows base.Destroy. Without it, the UnityEvent would keep its reference and
        // call OnAddMonster on this destroyed skill.
        mission.onAddMonster.RemoveListener(OnAddMonster);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 灵魂宝珠
/// </summary>
public class Skill_S1004002 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "灵魂宝珠"; } }
    //=================程序属性====================
    public override string valueTips { get { return "场上每有一个敌人，则增加" + S(Extension.P(K("Rate").value, 100f)) + "攻击"; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        K("Rate").baseValue = 0.005f;
        K("Time").baseValue = 2;
        cycleTime = 2;
        isCycleLoop = true;
    }
    protected override void CycleLoop()
    {
        // A buff is built only when none with this id exists, so the enemy count is sampled once
        // per buff. Example: 20 bodies give 20 × 0.005 = 0.1 attack, and that value holds until
        // the buff is gone even if the count changes.
        if (!role.buffController.HasBuff(id))
        {
            var buff = new Buff(this, K("Time").value);
            buff.id = id;
            buff.SetProperty("attack", bodyList.Count * K("Rate").value, true);
            role.buffController.AddBuff(buff);
        }
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
#endregion



#region 法则【钱袋子】
/// <summary>
/// 第三只手
/// </summary>
public class Skill_S1005000 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "第三只手"; } }
    //=================程序属性====================
    public override string valueTips { get { return "普通战斗结束有" + S(Extension.P(K("Rate").value, 100f)) + "的概率额外掉落1金币"; } }

    //=================公开方法=====================
    #region
    public override void Init()
    {
        // The listener sits on the TreasureManager singleton, so Destroy removes it to stop calls
        // to this instance.
        TreasureManager.Instance.onGetCommonMissionSkill.AddListener(GetCommonMissionSkill);
    }
    void GetCommonMissionSkill()
    {
        // Grants exactly 1 gold, as a BigInteger, each time Extension.R(K("Rate").value) returns
        // true. K("Rate") is seeded with 0.1 here.
        if (Extension.R(K("Rate").value))
        {
            PlayerManager.Instance.AddGold((System.Numerics.BigInteger)1);
        }
    }
    protected override void PropertyHandle()
    {
        K("Rate").baseValue = 0.1f;
    }
    public override void Destroy()
    {
        base.Destroy();
        // Runs after base.Destroy and detaches GetCommonMissionSkill from the TreasureManager
        // event.
        TreasureManager.Instance.onGetCommonMissionSkill.RemoveListener(GetCommonMissionSkill);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 飞龙探云手秘籍
/// </summary>
public class Skill_S1005001 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "飞龙探云手秘籍"; } }
    //=================程序属性====================
    public override string simpleTips { get { return "你没有手，但是你有鸡爪！"; } }
    /// <summary>
    /// Same logic as the 0.1 version, with K("Rate") seeded at 0.2. Each instance adds its own
    /// listener, so owning both classes gives two separate rolls per event.
    /// </summary>
    public override string valueTips { get { return "普通战斗结束有" + S(Extension.P(K("Rate").value, 100f)) + "的概率额外掉落1金币"; } }

    //=================公开方法=====================
    #region
    public override void Init()
    {
        TreasureManager.Instance.onGetCommonMissionSkill.AddListener(GetCommonMissionSkill);
    }
    void GetCommonMissionSkill()
    {
        if (Extension.R(K("Rate").value))
        {
            PlayerManager.Instance.AddGold((System.Numerics.BigInteger)1);
        }
    }
    protected override void PropertyHandle()
    {
        K("Rate").baseValue = 0.2f;
    }
    public override void Destroy()
    {
        base.Destroy();
        // Paired with the AddListener in Init. The same method reference must be passed so that
        // UnityEvent can find and remove it.
        TreasureManager.Instance.onGetCommonMissionSkill.RemoveListener(GetCommonMissionSkill);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 小袋子
/// </summary>
public class Skill_S1005100 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小袋子"; } }
    //=================程序属性====================
    public override string valueTips { get { return "普通战斗结束额外掉落一个技能"; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Adds 1 to cardShowCount, passing false. The next three classes repeat this call
        // unchanged.
        SetRoleProperty("cardShowCount", 1, false);
    }


    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 小袋子
/// </summary>
public class Skill_S1005101 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小袋子"; } }
    //=================程序属性====================
    public override string valueTips { get { return "普通战斗结束额外掉落一个技能"; } }


    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Same +1 to cardShowCount as the first bag class.
        SetRoleProperty("cardShowCount", 1, false);
    }

    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 小袋子
/// </summary>
public class Skill_S1005102 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小袋子"; } }
    //=================程序属性====================
    public override string valueTips { get { return "普通战斗结束额外掉落一个技能"; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Same +1 to cardShowCount as the first bag class.
        SetRoleProperty("cardShowCount", 1, false);
    }

    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 小袋子
/// </summary>
public class Skill_S1005103 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小袋子"; } }
    //=================程序属性====================
    public override string valueTips { get { return "普通战斗结束额外掉落一个技能"; } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Same +1 to cardShowCount as the first bag class.
        SetRoleProperty("cardShowCount", 1, false);
    }

    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
#endregion

#region 被动技能
/// <summary>
/// 小锤子
/// </summary>
public class Skill_S1006000 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小锤子"; } }
    //=================程序属性====================
    public override string valueTips { get { return "攻击力增加" + S(Extension.P(K("attack").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // The third argument is true here, as for the other attack, critical, cooldown and
        // consumption bonuses. Defense, dodge and regeneration values pass false.
        SetRoleProperty("attack", 0.25f, true);
    }
    #endregion
    #endregion
}

/// <summary>
/// 小铁皮
/// </summary>
public class Skill_S1006001 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小铁皮"; } }
    //=================程序属性====================
    public override string valueTips { get { return "防御力增加" + S(K("defense").value); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // The tooltip passes K("defense").value straight to S without Extension.P, unlike the
        // attack bonus above, so the 4 is handed over as is.
        SetRoleProperty("defense", 4,false);
    }
    #endregion
    #endregion
}

/// <summary>
/// 蜘蛛戒指
/// </summary>
public class Skill_S1006002 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "蜘蛛戒指"; } }
    //=================程序属性====================
    public override string valueTips { get { return "暴击率增加" + S(Extension.P(K("criticalChance").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.05 under criticalChance. The ring further down sets 0.08 on the same key.
        SetRoleProperty("criticalChance", 0.05f, true);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 刀片
/// </summary>
public class Skill_S1006003 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "刀片"; } }
    //=================程序属性====================
    public override string valueTips { get { return "暴击伤害增加" + S(Extension.P(K("criticalDamage").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.8 under criticalDamage. The sharp blade further down passes 1.
        SetRoleProperty("criticalDamage", 0.8f, true);
    }
    #endregion
    #endregion
}


/// <summary>
/// 沙漏
/// </summary>
public class Skill_S1006004 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "沙漏"; } }
    //=================程序属性====================
    public override string valueTips { get { return "技能冷却减少" + S(Extension.P(K("reducesCooldown").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.1 under reducesCooldown. A later class uses 0.15 on the same key.
        SetRoleProperty("reducesCooldown", 0.1f, true);
    }
    #endregion
    #endregion
}

/// <summary>
/// 节能器
/// </summary>
public class Skill_S1006005 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "节能器"; } }
    //=================程序属性====================
    public override string valueTips { get { return "技能消耗减少" + S(Extension.P(K("reducesMPConsume").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.1 under reducesMPConsume. The book class further down passes 0.2.
        SetRoleProperty("reducesMPConsume", 0.1f, true);

    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 大锤子
/// </summary>
public class Skill_S1006006 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "大锤子"; } }
    //=================程序属性====================
    public override string valueTips { get { return "攻击力增加" + S(Extension.P(K("attack").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.35 under attack, compared with 0.25 for the small hammer. Both pass true.
        SetRoleProperty("attack", 0.35f, true);
    }
    #endregion
    #endregion
}

/// <summary>
/// 大铁皮
/// </summary>
public class Skill_S1006007 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "大铁皮"; } }
    //=================程序属性====================
    public override string valueTips { get { return "防御力增加" + S(K("defense").value); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // Defense 5, passed with false like the smaller version's 4.
        SetRoleProperty("defense", 5, false);
    }
    #endregion
    #endregion
}
/// <summary>
/// 精致的戒指
/// </summary>
public class Skill_S1006008 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "精致的戒指"; } }
    //=================程序属性====================
    public override string valueTips { get { return "暴击率增加" + S(Extension.P(K("criticalChance").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.08 under criticalChance, passed with true like the 0.05 ring.
        SetRoleProperty("criticalChance", 0.08f, true);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 锋利的刀片
/// </summary>
public class Skill_S1006009 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "锋利的刀片"; } }
    //=================程序属性====================
    public override string valueTips { get { return "暴击伤害增加" + S(Extension.P(K("criticalDamage").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 1 under criticalDamage, passed with true.
        SetRoleProperty("criticalDamage", 1f, true);
    }
    #endregion
    #endregion
}

/// <summary>
/// 印度神油
/// </summary>
public class Skill_S1006010 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "印度神油"; } }
    //=================程序属性====================
    public override string valueTips { get { return "技能冷却减少" + S(Extension.P(K("reducesCooldown").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.15 under reducesCooldown, passed with true.
        SetRoleProperty("reducesCooldown", 0.15f, true);
    }
    #endregion
    #endregion
}

/// <summary>
/// 记有奇怪知识的书籍
/// </summary>
public class Skill_S1006011 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "记有奇怪知识的书籍"; } }
    //=================程序属性====================

    public override string valueTips { get { return "技能消耗减少" + S(Extension.P(K("reducesMPConsume").value, 100f)); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // 0.2 under reducesMPConsume, twice the 0.1 version.
        SetRoleProperty("reducesMPConsume", 0.2f, true);
    }
    #endregion
    #endregion
}
/// <summary>
/// 小蓝瓶
/// </summary>
public class Skill_S1006012 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小蓝瓶"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每秒回复魔法值" + S(K("cureMP").value); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // cureMP 2, passed with false like the other regeneration values. The tooltip labels it
        // per second.
        SetRoleProperty("cureMP", 2, false);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
/// <summary>
/// 小血瓶
/// </summary>
public class Skill_S1006013 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "小血瓶"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每秒回复生命值" + S(K("cureHP").value); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // cureHP 5, passed with false. The tooltip prints the raw K("cureHP") value.
        SetRoleProperty("cureHP", 5, false);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}

/// <summary>
/// 大蓝瓶
/// </summary>
public class Skill_S1006014 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "大蓝瓶"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每秒回复魔法值" + S(K("cureMP").value); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // cureMP 10, five times the small blue bottle's 2.
        SetRoleProperty("cureMP", 10, false);
    }
    #endregion
    #endregion
}
/// <summary>
/// 大血瓶
/// </summary>
public class Skill_S1006015 : Skill
{
    //=================程序属性====================
    #region
    public static string Name { get { return "大血瓶"; } }
    //=================程序属性====================
    public override string valueTips { get { return "每秒回复生命值" + S(K("cureHP").value); } }

    //=================公开方法=====================
    #region
    protected override void PropertyHandle()
    {
        // cureHP 25, five times the small red bottle's 5.
        SetRoleProperty("cureHP", 25, false);
    }
    #endregion
    //=================私有方法=====================
    #region

    #endregion
    #endregion
}
#endregion
