/** 属性 **/
public class Property
{
    /** 角色等级 **/
    public virtual int level
    {
        // Returns the stored level, which starts at 1.
        get
        {
            return m_Level;
        }
        // Setting the level stores it and pushes the same value into the four level-scaled members
        // maxHP, attack, criticalChance and criticalDamage; no other field takes a level. For
        // example, level = 7 leaves all four at level 7. The property is virtual, so an override
        // must push these values itself or the four members fall out of step.
        set
        {
            m_Level = value;
            maxHP.level = value;
            attack.level = value;
            criticalChance.level = value;
            criticalDamage.level = value;
        }
    }

    /// <summary>
    /// Starts at 1, but this initial value is not pushed into maxHP, attack, criticalChance or
    /// criticalDamage; they receive a level only once the setter runs. Public field names here and
    /// in the subclasses are looked up as strings by BuffEffect through reflection on the runtime
    /// type, so keys such as attack, moveSpeed, defense, injuryFree, attackSpeed and missAttack
    /// must keep matching a field name exactly.
    /// </summary>
    private int m_Level = 1;
    /** 生命值 **/
    public MaxHP maxHP = new MaxHP();
    /** 魔法值 **/
    public PropertyVO maxMP = new PropertyVO(0);
    /** 治疗量 **/
    public PropertyVO cureHP = new PropertyVO(0);
    /** 恢复量 **/
    public PropertyVO cureMP = new PropertyVO(0);
    /** 闪避值 **/
    public PropertyVO dodge = new PropertyVO(0);
    /** 攻击值 **/
    public AttackVO attack = new AttackVO();
    /** 攻击范围 **/
    public PropertyVO attackRange = new PropertyVO(0);
    /** 承伤范围 **/
    public PropertyVO beAttackedCount = new PropertyVO(0);
    /** 技能伤害 **/
    public PropertyVO skillAttack = new PropertyVO(0);
    /** 魔法吸取 **/
    public PropertyVO suckMP = new PropertyVO(0);
    /** 吸血量 **/
    public PropertyVO suckHP = new PropertyVO(0);
    /** 攻击间隔 **/
    public AttackSpeed attackSpeed = new AttackSpeed();
    /** 移动速度 **/
    public MoveSpeed moveSpeed = new MoveSpeed();
    /** 角色弹射次数 **/
    public PropertyVO ballLife = new PropertyVO(0);
    /** 角色子弹弹性 **/
    public PropertyVO bounciness = new PropertyVO(0);
    /** 暴击概率 **/
    public CriticalChance criticalChance = new CriticalChance();
    /** 暴击伤害 **/
    public CriticalDamage criticalDamage = new CriticalDamage();
    /** 防御 **/
    public PropertyVO defense = new PropertyVO(0);
    /** 固定格挡 **/
    public DecrementPropertyVO blockValue = new DecrementPropertyVO();
    /** 百分比格挡 **/
    public DecrementPropertyVO blockRate = new DecrementPropertyVO();
    /** 免伤值 **/
    public PropertyVO injuryFree = new PropertyVO(0);
    /** 减少冷却值 **/
    public DecrementPropertyVO reducesCooldown = new DecrementPropertyVO();
    /** 减少魔法消耗值 **/
    public DecrementPropertyVO reducesMPConsume = new DecrementPropertyVO();
    /** 属性增幅 **/
    public PropertyVO attackElevate = new PropertyVO(0);
    /** 韧性 - 免暴 **/
    public ToughnessCriticalChance toughnessCriticalChance = new ToughnessCriticalChance();
    /** 韧性 - 免暴伤 **/
    public ToughnessCriticalDamage toughnessCriticalDamage = new ToughnessCriticalDamage();
    /** 韧性 - 免疫属性伤害 **/
    public ToughnessAttack toughnessAttack = new ToughnessAttack();
    /** 承受伤害提高 **/
    public PropertyVO sufferAttack = new PropertyVO(0);
    /** 承受暴击概率提高 **/
    public PropertyVO sufferCriticalChance = new PropertyVO(0);
    /** 承受暴击伤害提高 **/
    public PropertyVO sufferCriticalDamage = new PropertyVO(0);
    /** 抗物理上升 **/
    public DecrementPropertyVO physicalResistance = new DecrementPropertyVO();
    /** 抗冰冻伤害上升 **/
    public DecrementPropertyVO iceResistance = new DecrementPropertyVO();
    /** 抗火焰伤害上升 **/
    public DecrementPropertyVO fireResistance = new DecrementPropertyVO();
    /** 抗雷电伤害上升 **/
    public DecrementPropertyVO thunderResistance = new DecrementPropertyVO();
    /** 抗黑暗伤害上升 **/
    public DecrementPropertyVO darkResistance = new DecrementPropertyVO();
    /** 抗光明伤害上升 **/
    public DecrementPropertyVO lightResistance = new DecrementPropertyVO();
    /** 造成治疗量 **/
    public PropertyVO addCure = new PropertyVO(0);
    /** 承受治疗量 **/
    public PropertyVO beCure = new PropertyVO(0);
    /** 物理伤害 **/
    public PropertyVO physicalAttack = new PropertyVO(0);
    /** 冰属性伤害 **/
    public PropertyVO iceAttack = new PropertyVO(0);
    /** 火属性伤害 **/
    public PropertyVO fireAttack = new PropertyVO(0);
    /** 雷属性伤害 **/
    public PropertyVO thunderAttack = new PropertyVO(0);
    /** 多重攻击 **/
    public PropertyVO multiplyAttack = new PropertyVO(0);
    /** 闪避伤害 **/
    public PropertyVO missAttack = new PropertyVO(0);
}

/** 英雄角色属性 **/
public class PlayerProperty : Property
{
    /** 金币获得 **/
    public PropertyVO gainGold = new PropertyVO(0);
    /** 经验获得 **/
    public PropertyVO gainExp = new PropertyVO(0);
    /** 装备获得 **/
    public PropertyVO gainEquip = new PropertyVO(0);
    /** 宠物获得 **/
    public PropertyVO gainPet = new PropertyVO(0);
    /** 休息恢复时生命恢复 **/
    public PropertyVO restRecoverHP = new PropertyVO(0);
    /** 休息恢复时魔法恢复 **/
    public PropertyVO restRecoverMP = new PropertyVO(0);
    /** 休息恢复时宠物魔法恢复 **/
    public PropertyVO restRecoverPetMP = new PropertyVO(0);
    /** 休息恢复可选天赋次数 **/
    public PropertyVO restTalentCount = new PropertyVO(0);
    /** 战斗恢复时生命恢复 **/
    public PropertyVO battleRecoverHP = new PropertyVO(0);
    /** 战斗恢复时魔法恢复 **/
    public PropertyVO battleRecoverMP = new PropertyVO(0);
    /** 战斗恢复时宠物魔法恢复 **/
    public PropertyVO battleRecoverPetMP = new PropertyVO(0);
    /** 战斗槽位数量 **/
    public PropertyVO battlePetCount = new PropertyVO(0);
    /** 战斗时计时增加 **/
    public PropertyVO missionTime = new PropertyVO(0);
    /** 战斗时速度增加 **/
    public PropertyVO monsterAddSpeed = new PropertyVO(0);
    /** 战斗时怪物数量增加 **/
    public PropertyVO monsterAddCount = new PropertyVO(0);
    /** 可以添加卡片数量 **/
    public PropertyVO cardShowCount = new PropertyVO(0);
    /** 被动技能背包数量增加 **/
    public PropertyVO skillPassiveBagCount = new PropertyVO(0);
    /** 主动技能背包数量增加 **/
    public PropertyVO skillActiveBagCount = new PropertyVO(0);
    /** 卡片变化金币减少 **/
    public PropertyVO cardChangeGold = new PropertyVO(0);
    /** 商店商品折扣 **/
    public PropertyVO cardDiscountGold = new PropertyVO(0);
    /** 普通关卡额外奖励 **/
    public PropertyVO extraGold = new PropertyVO(0);
    /** 对精英怪物伤害增加 **/
    public PropertyVO eliteAttack = new PropertyVO(0);
    /** 对Boss怪物伤害增加 **/
    public PropertyVO bossAttack = new PropertyVO(0);
    /** 普通怪物获得宠物概率 **/
    public PropertyVO monsterDropChancePet = new PropertyVO(0);
    /** 普通怪物获得宠物概率 **/
    public PropertyVO monsterDropChancePet1 = new PropertyVO(0);
    /** 普通怪物获得宠物概率 **/
    public PropertyVO monsterDropChancePet2 = new PropertyVO(0);
    /** Boss怪物获得宠物概率 **/
    public PropertyVO bossDropChancePet = new PropertyVO(0);
    /** Boss怪物获得宠物概率 **/
    public PropertyVO bossDropChancePet1 = new PropertyVO(0);
    /** Boss怪物获得宠物概率 **/
    public PropertyVO bossDropChancePet2 = new PropertyVO(0);
    /** 宠物继承数量增加 **/
    public PropertyVO petInheritCount = new PropertyVO(0);
    /** 技能继承数量增加 **/
    public PropertyVO skillInheritCount = new PropertyVO(0);
    /** 宠物获得经验增加 **/
    public PropertyVO gainExpPet = new PropertyVO(0);
    /** 宠物多重攻击计算值 **/
    public PropertyVO multiplyAttackPet = new PropertyVO(0);
    /** 宠物弹射计算值 **/
    public PropertyVO ballLifePet = new PropertyVO(0);
    /** 宠物攻击增幅 **/
    public PropertyVO attackPet = new PropertyVO(0);
    /** 宠物暴击机率增幅 **/
    public PropertyVO criticalChancePet = new PropertyVO(0);
    /** 宠物暴击伤害增幅 **/
    public PropertyVO criticalDamagePet = new PropertyVO(0);
    /** 宠物生命上限增幅 **/
    public PropertyVO maxHPPet = new PropertyVO(0);
    /** 宠物治疗效果增幅 **/
    public PropertyVO cureHPPet = new PropertyVO(0);
    /** 宠物闪避增幅 **/
    public PropertyVO dodgePet = new PropertyVO(0);
    /** 宠物攻击速度增幅 **/
    public PropertyVO attackSpeedPet = new PropertyVO(0);
    /** 宠物防御增幅 **/
    public PropertyVO defensePet = new PropertyVO(0);
    /** 宠物固定伤害格挡增幅 **/
    public PropertyVO blockValuePet = new PropertyVO(0);
    /** 宠物百分比伤害格挡增幅 **/
    public PropertyVO blockRatePet = new PropertyVO(0);
    /** 宠物的物理防御增幅 **/
    public PropertyVO physicalResistancePet = new PropertyVO(0);
    /** 宠物的冰冻属性防御增幅 **/
    public PropertyVO iceResistancePet = new PropertyVO(0);
    /** 宠物的火焰属性防御增幅 **/
    public PropertyVO fireResistancePet = new PropertyVO(0);
    /** 宠物的雷电属性防御增幅 **/
    public PropertyVO thunderResistancePet = new PropertyVO(0);
    /** 宠物物理伤害增幅 **/
    public PropertyVO physicalAttackPet = new PropertyVO(0);
    /** 宠物冰属性伤害增幅 **/
    public PropertyVO iceAttackPet = new PropertyVO(0);
    /** 宠物火属性伤害增幅 **/
    public PropertyVO fireAttackPet = new PropertyVO(0);
    /** 宠物雷属性伤害增幅 **/
    public PropertyVO thunderAttackPet = new PropertyVO(0);

}

/** 宠物角色属性 **/
public class PetProperty : Property
{
    /** 宠物经验增幅 **/
    public PropertyVO gainExp = new PropertyVO(0);
    /** 宠物复活时间 **/
    public PropertyVO reviveTime = new PropertyVO(0);
}

/** 怪物角色属性 **/
public class MonsterProperty : Property
{
    /// <summary>
    /// Runs after the field initializers, so both attack and multiplyAttack already exist when the
    /// constructor body executes.
    /// </summary>
    public MonsterProperty()
    {
        // Hands this object's multiplyAttack to attack; player and pet property sets never make
        // this assignment, so their attack keeps whatever multiplyAttack AttackVO sets up for
        // itself.
        attack.multiplyAttack = multiplyAttack;
    }
}

/** 休息状态数据 **/
public class RestData
{
    /** 获得1下次天赋 **/
    public int talent;
    /// <summary>
    /// The three recovery amounts are floats, while talent above is a whole-number count.
    /// </summary>
    public float hp;
    public float mp;
    public float petMp;
}

/// <summary>
/// Carries no fields; it exists only as a type.
/// </summary>
public class SceneData
{

}

/// <summary>
/// One string array per monster tier: common, elite, rare and boss. None is initialized, so each
/// stays null until assigned.
/// </summary>
public class SceneMonsterData
{
    public string[] common;
    public string[] elite;
    public string[] rare;
    public string[] boss;
}

/// <summary>
/// Spoils from one monster; gold is a BigInteger so it can exceed int and long, and the three lists
/// start empty.
/// </summary>
public class SpoilsData
{
    public Monster monster;
    public System.Numerics.BigInteger gold;
    /// <summary>
    /// String view of gold: reading gives gold.ToString() and writing parses with BigInteger.Parse,
    /// so 12345678901234567890 round-trips exactly, while a non-numeric string throws
    /// FormatException and null throws ArgumentNullException.
    /// </summary>
    public string code { get { return gold.ToString(); } set { gold = System.Numerics.BigInteger.Parse(value); } }
    public System.Collections.Generic.List<Equip> equipList = new System.Collections.Generic.List<Equip>();
    public System.Collections.Generic.List<string> petList = new System.Collections.Generic.List<string>();
    public System.Collections.Generic.List<Equip> goodsList = new System.Collections.Generic.List<Equip>();
}

/// <summary>
/// Mission-level rewards; unlike SpoilsData, gold here is a plain int, and the equips and pets
/// lists start empty rather than null.
/// </summary>
public class SpoilsMissionData
{
    public int gold;
    public int talent;
    public System.Collections.Generic.List<Equip> equips = new System.Collections.Generic.List<Equip>();
    public System.Collections.Generic.List<Pet> pets = new System.Collections.Generic.List<Pet>();
}
