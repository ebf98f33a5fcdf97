/*
 * Defines a family of counterattack skills: when the owning role is injured, a check on dodgePr
 * may fire split from the role's shoot point, and the SplitHit hook runs for each body that split
 * hits. Each subclass calls its parent's PropertyHandle first, then overwrites some base values
 * and calls split.Init again so that split receives the new numbers. The four subclasses of the
 * second tier each add a blast effect, and SplitHit uses it only after its own blastPr check.
 * Skill_C009100 and Skill_C009101 form a separate line built on Skill: on injury they may debuff
 * and damage the attacker, and may also heal the role.
 */
using UnityEngine;

public class Skill_C009001 : BallSkill
{
    public static new string Name => "反击";
    public override string valueTips => "被攻击有" + S((K("dodgePr").value).P(100)) + "的概率" + SE.split.tip;

    protected override void PropertyHandle()
    {
        // 声明
        K("dodgePr").baseValue = 0.2f;
        K("interval1").baseValue = 3f;
        K("count1").baseValue = 3f;
        // attack1 scales with level: level 1 gives 1.0 and level 3 gives 1.4.
        K("attack1").baseValue = level * 0.2f + 0.8f;
        K("criticalChance1").baseValue = 0f;
        K("criticalDamage1").baseValue = 0f;
        K("life1").baseValue = 1f;

        // split is set up from the current values right after they are assigned. count1 and life1
        // are cast to int, so any fractional part is truncated.
        SE.split.Init((int)K("count1").value,
                                K("attack1").value,
                                K("criticalChance1").value,
                                K("criticalDamage1").value,
                                (int)K("life1").value);
        SE.split.effectObject = BallType.SKILL2001;
        // SplitHit becomes split's hit callback, so overriding SplitHit in a subclass is enough to
        // change what happens to each hit body.
        SE.split.onHitBody = SplitHit;
    }
    protected override void OnSelfInjured(HurtData data)
    {
        // The HurtData is not read, so this check does not depend on the attacker or the damage.
        if (K("dodgePr").value.R())
        {
            Vector2 p = MissionManager.GetShootPoint(role);
            SE.split.Use(p);
        }
    }
    /// <summary>
    /// This is empty here. The blast subclasses override it to apply their effect to the hit body.
    /// </summary>
    protected virtual void SplitHit(Body body)
    {
    }
}
public class Skill_C009011 : Skill_C009001
{
    public static new string Name => "反击II";

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // dodgePr rises from 0.2 to 0.3, and attack1 becomes level*0.2+1, so level 1 gives 1.2
        // instead of 1.0.
        K("dodgePr").baseValue = 0.3f;
        K("attack1").baseValue = level * 0.2f + 1f;

        // The base call already passed the older attack1 to split.Init, so without this call split
        // would keep the lower attack.
        SE.split.Init((int)K("count1").value,
                               K("attack1").value,
                               K("criticalChance1").value,
                               K("criticalDamage1").value,
                               (int)K("life1").value);
    }
}
public class Skill_C009002 : Skill_C009011
{
    public static new string Name => "冰霜反击";
    public override string valueTips => base.valueTips + "\n小球有" + (K("blastPr").value.P(100)).T() + "的概率" + SE.iceBlast.tip;

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // life1 becomes level+1, so level 2 gives 3 instead of 1. split is initialised again with
        // this value.
        K("life1").baseValue = level + 1;

        SE.split.Init((int)K("count1").value,
                        K("attack1").value,
                        K("criticalChance1").value,
                        K("criticalDamage1").value,
                        (int)K("life1").value);

        // blastEffect starts at 0.1 and grows 0.01 per level, so level 2 gives 0.12. It goes to
        // iceBlast.Init together with a blastTime of 3 and a blastAttack of 0.
        K("blastEffect").baseValue = level * 0.01f + 0.1f;
        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        SE.iceBlast.Init(K("blastAttack").value, K("blastTime").value, K("blastEffect").value);
        SE.iceBlast.SetFrozen(K("blastEffectPr").value);
    }
    protected override void SplitHit(Body body)
    {
        // Each body that split hits gets its own blastPr check, with a base of 0.15, before
        // iceBlast is used on it.
        if (K("blastPr").value.R())
            SE.iceBlast.Use(body);
    }
}
public class Skill_C009003 : Skill_C009011
{
    public static new string Name => "火焰反击";
    public override string valueTips => base.valueTips + "\n小球有" + (K("blastPr").value.P(100)).T() + "的概率" + SE.fireBlast.tip;

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // split gets a critical chance of 0.3 and critical damage of 0.5, where the earlier tiers
        // had 0 for both.
        K("criticalChance1").baseValue = 0.3f;
        K("criticalDamage1").baseValue = 0.5f;
        SE.split.Init((int)K("count1").value,
                            K("attack1").value,
                            K("criticalChance1").value,
                            K("criticalDamage1").value,
                            (int)K("life1").value);

        K("blastEffect").baseValue = level * 0.01f + 0.1f;
        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        // fireBlast takes blastEffect as its third argument and a fixed 0.5 as its fourth.
        SE.fireBlast.Init(K("blastAttack").value, K("blastTime").value, K("blastEffect").value, 0.5f);
    }
    protected override void SplitHit(Body body)
    {
        if (K("blastPr").value.R())
            SE.fireBlast.Use(body);
    }
}
public class Skill_C009004 : Skill_C009011
{
    public static new string Name => "闪电反击";
    public override string valueTips => base.valueTips + "\n小球有" + (K("blastPr").value.P(100)).T() + "的概率" + SE.thunderBlast.tip;

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // count1 becomes 4 plus 2 per level, so level 1 gives 6 instead of 3, and split is then
        // re-initialised with it.
        K("count1").baseValue = 4f + level * 2;
        SE.split.Init((int)K("count1").value,
                           K("attack1").value,
                           K("criticalChance1").value,
                           K("criticalDamage1").value,
                           (int)K("life1").value);

        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        // thunderBlast takes only the attack and time values, and blastEffect is not set in this
        // class.
        SE.thunderBlast.Init(K("blastAttack").value, K("blastTime").value);
    }
    protected override void SplitHit(Body body)
    {
        if (K("blastPr").value.R())
            SE.thunderBlast.Use(body);
    }
}
public class Skill_C009005 : Skill_C009011
{
    public static new string Name => "超强反击";
    public override string valueTips => base.valueTips + "\n小球有" + (K("blastPr").value.P(100)).T() + "的概率" + SE.repelBlast.tip;

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // This uses the same count1 formula as the lightning variant above.
        K("count1").baseValue = 4f + level * 2;
        SE.split.Init((int)K("count1").value,
                       K("attack1").value,
                       K("criticalChance1").value,
                       K("criticalDamage1").value,
                       (int)K("life1").value);

        K("blastTime").baseValue = 3f;
        K("blastPr").baseValue = 0.15f;
        K("blastAttack").baseValue = 0f;

        // repelBlast receives a fixed third argument of 2.
        SE.repelBlast.Init(K("blastAttack").value, K("blastTime").value, 2f);
    }
    protected override void SplitHit(Body body)
    {
        if (K("blastPr").value.R())
            SE.repelBlast.Use(body);
    }
}
/// <summary>
/// This is not a BallSkill: it reacts only to the role being injured and uses neither split nor any
/// ball events.
/// </summary>
public class Skill_C009100 : Skill
{
    public static new string Name => "噬魂";
    public override string valueTips => $"受到攻击时有{K("pr").value.P(100).T()}的概率吞噬攻击者的灵魂\n" +
        $"造成{K("attack").value.P(100).T()}{hurtElement.E}伤害，造成{Buff.E(BuffEffectType.Burning)}、{Buff.E(BuffEffectType.Frost)}、{Buff.E(BuffEffectType.Froze)}、{Buff.E(BuffEffectType.Palsy)}、{Buff.E(BuffEffectType.Stun)}";

    protected override void PropertyHandle()
    {
        // attack starts at 1.6 and rises 0.4 per level, while pr starts at 0.3 and rises 0.05 per
        // level, so level 2 gives an attack of 2.4 and a pr of 0.4.
        K("attack").baseValue = 1.6f + level * 0.4f;
        K("time").baseValue = 3f;
        K("pr").baseValue = 0.3f + level * 0.05f;
        // prkill, hp and hppr start at 0 here, and Skill_C009101 raises all three.
        K("prkill").baseValue = 0f;
        K("hp").baseValue = 0f;
        K("hppr").baseValue = 0f;
    }

    protected override void OnSelfInjured(HurtData data)
    {
        // Both the attacker and the suffering body must be present, or nothing happens, not even
        // the pr check.
        if (data.attackRole == null)
            return;
        if (data.sufferBody == null)
            return;

        if (K("pr").value.R())
        {
            // The buff duration reads time, which PropertyHandle sets.
            var b = new Buff(this, K("time").value);
            b.id = uniqueID + "_" + id;
            b.SetFrost(0.4f);
            b.SetFrozen();
            b.SetBurning(AttackRate(0.4f), 0.5f);
            b.SetPalsy();
            b.SetStun();
            data.attackRole.mainBody.buffController.AddBuff(b);

            // When prkill passes, Hurt receives AttackRate(9999999) in place of the attack value.
            // prkill's base value is 0 in this class.
            if (K("prkill").value.R())
                Hurt(data.attackRole.mainBody, AttackRate(9999999f));
            else
                Hurt(data.attackRole.mainBody, AttackRate(K("attack").value));

            CreateEffect(Effect.Skull, data.attackRole.mainBody.effectPoint);


            if (K("hppr").value.R())
            {
                // The heal is a fraction of maximum HP, hpMax multiplied by hp, added to the
                // current HP through SetHP.
                role.mainBody.SetHP(role.mainBody.hp + role.mainBody.hpMax.Multiply(K("hp").value));
            }
        }
    }
}
public class Skill_C009101 : Skill_C009100
{
    public static new string Name => "噬魂虹吸";

    public override string valueTips => base.valueTips +
        $"\n回复{K("hp").value.P(100).T()}伤害的生命值\n有{K("prkill").value.P(100).T()}的概率立即杀死非首领目标" +
        $"\n最大生命值提高{K("maxHP").value.P(100).T()}";

    protected override void PropertyHandle()
    {
        base.PropertyHandle();

        // maxHP on the role rises by 0.2 plus 0.05 per level, so level 2 gives 0.3. The third
        // argument is passed as true.
        SetRoleProperty("maxHP", level * 0.05f + 0.2f, true);

        // Level 2 gives a prkill of 0.2 and an hp of 0.3. hppr is set to 1 where the base class
        // had 0.
        K("prkill").baseValue = 0.1f + level * 0.05f;
        K("hp").baseValue = 0.1f + level * 0.1f;
        K("hppr").baseValue = 1f;
    }
}
