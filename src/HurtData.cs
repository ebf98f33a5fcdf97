/*
 * Carries one hit or heal through its calculation and holds the element math for both sides.
 * Create applies attacker bonuses: ElementAttack splits attack across HurtElement weights and
 * boosts each share by the attacker's element attack, while TreatmentAttack applies addCure.
 * Body.Hurt then calls ElementDefense and Defense with the target role, which split by the same
 * weights, apply resistances and add the flat per-element extras. Body.Hurt also fills sufferBody,
 * the source references, crit and dead, and HurtElement supplies the weights and a dominant type
 * for rich-text labels.
 */
using System.Numerics;
using UnityEngine;

public class HurtData
{
    private BigInteger m_attack;

    /// <summary>
    /// 暴击率
    /// </summary>
    public float criticalChance;

    /// <summary>
    /// 暴击伤害
    /// </summary>
    public float criticalDamage;

    /// <summary>
    /// 暴击
    /// </summary>
    public bool crit;

    public BigInteger attack
    {
        get { return m_attack; }
        set
        {
            m_attack = value;
        }
    }

    /// <summary>
    /// Set by Body.Hurt from the target's hp after the hit.
    /// </summary>
    public bool dead;

    public Body sufferBody;

    public Role attackRole;

    public BaseBall ball;

    public Skill skill;

    public Buff buff;

    /// <summary>
    /// Body.Hurt tests it against BaseBall, Buff and Skill to fill the typed fields and attackRole.
    /// </summary>
    public object source;

    /// <summary>
    /// Flat extras outside the weight split; ElementDefense runs each through its element's
    /// resistance and adds it to the result.
    /// </summary>
    public BigInteger iceAdd;

    public BigInteger fireAdd;

    public BigInteger thunderAdd;

    public BigInteger physicalAdd;

    public BigInteger drakAdd;

    public BigInteger lightAdd;


    /// <summary>
    /// 创建HurtData
    /// </summary>
    /// <param name="attack"></param>
    /// <param name="criticalChance"></param>
    /// <param name="criticalDamage"></param>
    /// <returns></returns>
    public static HurtData Create(bool hurt,BigInteger attack, float criticalChance, float criticalDamage, HurtElement element, object source,Role role)
    {
        HurtData data = new HurtData();
        data.criticalChance = criticalChance;
        data.criticalDamage = criticalDamage;
        if (element == null)
        {
            // A missing element falls back to pure physical weight 1.
            element = new HurtElement(1, 0, 0, 0, 0, 0);
        }
        data.element = element;
        if (hurt)
        {
            data.attack = data.ElementAttack(attack, role);
        }
        else
        {
            data.attack = data.TreatmentAttack(attack, role);
        }
        data.source = source;
        return data;
    }


    /// <summary>
    /// 治疗属性
    /// </summary>
    /// <param name="attack"></param>
    /// <param name="role"></param>
    /// <returns></returns>
    public BigInteger TreatmentAttack(BigInteger attack,Role role)
    {
        // role is dereferenced here, so a heal needs a non-null healer.
        return attack.M(1 + role.property.addCure.value);
    }


    public BigInteger ElementAttack(BigInteger attack, Role role)
    {
        BigInteger value = 0;
        // Integer division: attack 101 with physical 1 and fire 1 gives front 50 and drops the
        // leftover 1. Each share is boosted by the attacker's matching element attack, dark and
        // light get no bonus, and a null role returns attack untouched.
        BigInteger front = attack / element.sum;
        if (role == null)
        {
            return attack;
        }
        value += (front * element.fire).Multiply(1 + role.property.fireAttack.value);
        value += (front * element.ice).Multiply(1 + role.property.iceAttack.value);
        value += (front * element.thunder).Multiply(1 + role.property.thunderAttack.value);
        value += (front * element.physical).Multiply(1 + role.property.physicalAttack.value);
        value += (front * element.dark).Multiply(1);
        value += (front * element.light).Multiply(1);
    
        return value;
    }

    public BigInteger ElementDefense(BigInteger attack,Role role)
    {
        BigInteger value = 0;
        // Splits again by the same weights so the target's resistances apply per element.
        BigInteger front = attack / element.sum;
        if (role == null)
        {
            return attack;
        }
        value += Fire(role, front * element.fire);
        value += Ice(role, front * element.ice);
        value += Thunder(role, front * element.thunder);
        value += Physical(role, front * element.physical);
        value += Dark(role, front * element.dark);
        value += Light(role, front * element.light);
        value += Fire(role, fireAdd);
        value += Ice(role, iceAdd);
        value += Thunder(role, thunderAdd);
        value += Physical(role, physicalAdd);
        value += Dark(role, drakAdd);
        value += Light(role, lightAdd);
        return value;
    }

    /// <summary>
    /// Instance wrapper over the static Defense with the arguments swapped.
    /// </summary>
    public BigInteger Defense(BigInteger attack,Role role)
    {
        return Defense(role,attack);
    }

    public static BigInteger Fire(Role role,BigInteger attack)
    {
        // Passes 1 - resistance to M, e.g. 0.75 for resistance 0.25; a negative resistance passes
        // more than 1.
        return attack.M(1 - role.property.fireResistance.value);
    }

    public static BigInteger Ice(Role role, BigInteger attack)
    {
        return attack.M(1 - role.property.iceResistance.value);
    }

    public static BigInteger Thunder(Role role, BigInteger attack)
    {
        return attack.M(1 - role.property.thunderResistance.value);
    }

    public static BigInteger Physical(Role role, BigInteger attack)
    {
        return attack.M(1 - role.property.physicalResistance.value);
    }

    public static BigInteger Dark(Role role, BigInteger attack)
    {
        // After dark resistance, each negative fire, ice, thunder or physical resistance adds
        // another pass with 1 - that value, e.g. fire -0.2 passes 1.2; non-negative ones are
        // skipped.
        BigInteger value = attack.M(1 - role.property.darkResistance.value);
        //负抗性额外加成
        if(role.property.fireResistance.value < 0)
        {
            value = value.M(1 - role.property.fireResistance.value);
        }
        if (role.property.iceResistance.value < 0)
        {
            value = value.M(1 - role.property.iceResistance.value);
        }
        if (role.property.thunderResistance.value < 0)
        {
            value = value.M(1 - role.property.thunderResistance.value);
        }
        if (role.property.physicalResistance.value < 0)
        {
            value = value.M(1 - role.property.physicalResistance.value);
        }
        return value;
    }

    public static BigInteger Light(Role role, BigInteger attack)
    {
        // Same extra passes as Dark for each negative element resistance.
        var value = attack.M(1 - role.property.lightResistance.value);
        //负抗性额外加成
        if (role.property.fireResistance.value < 0)
        {
            value = value.M(1 - role.property.fireResistance.value);
        }
        if (role.property.iceResistance.value < 0)
        {
            value = value.M(1 - role.property.iceResistance.value);
        }
        if (role.property.thunderResistance.value < 0)
        {
            value = value.M(1 - role.property.thunderResistance.value);
        }
        if (role.property.physicalResistance.value < 0)
        {
            value = value.M(1 - role.property.physicalResistance.value);
        }
        return value;
    }

    /// <summary>
    /// 防御
    /// </summary>
    /// <param name="role"></param>
    /// <param name="attack"></param>
    /// <returns></returns>
    public static BigInteger Defense(Role role,BigInteger attack)
    {

        // Positive defense gives 100 / (100 + defense), e.g. 100 gives 0.5; negative gives 1 -
        // defense / 100, e.g. -50 gives 1.5; zero returns attack unchanged.
        if (role.property.defense.value > 0)
        {
            return attack.M(100 / (100 + role.property.defense.value));
        }
        else if (role.property.defense.value < 0)
        {
            return attack.M(1 - role.property.defense.value / 100);
        }

        return attack;
    }


    /// <summary>
    /// 元素属性相关
    /// </summary>
    public HurtElement element = new HurtElement(1, 0, 0, 0, 0, 0);
}

/// <summary>
/// Relative element weights for a hit; only each weight's share of sum matters.
/// </summary>
public class HurtElement
{
    public int physical;
    public int fire;
    public int ice;
    public int thunder;
    public int dark;
    public int light;
    /// <summary>
    /// Largest weight seen so far while the constructor picks type.
    /// </summary>
    private int max = 0;
    public HurtType type;
    public HurtElement(int p = 0, int f = 0, int i = 0, int t = 0, int d = 0, int l = 0)
    {
        fire = f;
        ice = i;
        thunder = t;
        physical = p;
        dark = d;
        light = l;
        // With no non-physical weight, physical is forced to 1 whatever p was, e.g. HurtElement(3)
        // ends with physical 1, so sum is never 0 for non-negative input.
        if (f == 0 && i == 0 && t == 0 && d == 0 && l == 0)
        {
            physical = 1;
        }
        // type follows the largest weight; strict > sends ties to the first checked in the order
        // fire, ice, thunder, physical, dark, light, e.g. fire 2 and physical 2 gives FIRE.
        if (fire > max)
        { max = fire; type = HurtType.FIRE; }
        if (ice > max)
        { max = ice; type = HurtType.ICE; }
        if (thunder > max)
        { max = thunder; type = HurtType.THUNDER; }
        if (physical > max)
        { max = physical; type = HurtType.PHYSICAL; }
        if (dark > max)
        { max = dark; type = HurtType.DARK; }
        if (light > max)
        { max = light; type = HurtType.LIGHT; }
    }
    public int sum
    {
        get
        {
            return physical + fire + ice + thunder + dark + light;
        }
    }

    public string E
    {
        get
        {
            return SE(type);
        }
    }

    /// <summary>
    /// Wraps the element's display name in a color tag built from EC; an unlisted type gives an
    /// empty string.
    /// </summary>
    public static string SE(HurtType type)
    {
        switch (type)
        {
            case HurtType.PHYSICAL:
                return "<color=#" + EC(type) + ">物理</color>";
            case HurtType.FIRE:
                return "<color=#" + EC(type) + ">火焰</color>";
            case HurtType.ICE:
                return "<color=#" + EC(type) + ">冰霜</color>";
            case HurtType.THUNDER:
                return "<color=#" + EC(type) + ">闪电</color>";
            case HurtType.DARK:
                return "<color=#" + EC(type) + ">暗</color>";
            case HurtType.LIGHT:
                return "<color=#" + EC(type) + ">光</color>";
            case HurtType.NATURAL:
                return "<color=#" + EC(type) + ">自然</color>";
        }
        return "";
    }

    /// <summary>
    /// Hex without the leading #, which callers prepend; unlisted types get the final default.
    /// </summary>
    public static string EC(HurtType type)
    {
        switch (type)
        {
            case HurtType.PHYSICAL:
                return "B0670B";
            case HurtType.FIRE:
                return "FF0E00";
            case HurtType.ICE:
                return "003EFF";
            case HurtType.THUNDER:
                return "7500FF";
            case HurtType.DARK:
                return "2C1F3A";
            case HurtType.LIGHT:
                return "FFE500";
            case HurtType.NATURAL:
                return "34B920";
        }
        return "ffffff";
    }
}

public static class HurtDataExtension
{
    /// <summary>
    /// Linear scan; an empty array returns false.
    /// </summary>
    public static bool Has(this HurtType[] value, HurtType t)
    {
        foreach (var item in value)
        {
            if (item == t)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Wraps any text in the color tag for type.
    /// </summary>
    public static string EC(this string value, HurtType type)
    {
        return "<color=#" + HurtElement.EC(type) + ">" + value + "</color>";
    }
}
