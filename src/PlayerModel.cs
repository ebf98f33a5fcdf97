/*
 * Holds a player's base stats and six separate skill controllers, each bound to this model. Init
 * must run before FixedUpdate, which ticks all six after the base model's own update. Refresh
 * writes base values from Constant, and GetNeedExp defines the level curve.
 */
using System.Numerics;
using System.Xml;
using UnityEngine;

/// <summary>
/// 玩家角色类
/// </summary>
public class PlayerModel : BaseRoleModel {

    /// <summary>
    /// 技能卡控制器
    /// </summary>
    public SkillController skillCardController;

    /// <summary>
    /// 神器技能控制器
    /// </summary>
    public SkillController skillArtifactController;

    /// <summary>
    /// 能力技能控制器
    /// </summary>
    public SkillController skillAbilityController;

    /// <summary>
    /// 测试技能控制器
    /// </summary>
    public SkillController skillTestController;

    /// <summary>
    /// Created in Init and ticked in FixedUpdate along with the other five controllers.
    /// </summary>
    public SkillController skillEyeController;

    public SkillController skillTalentController;


    /// <summary>
    /// The base receives a new PlayerProperty, which Refresh later casts back to reach player-only
    /// stats.
    /// </summary>
    public PlayerModel(XmlElement xmlElement = null) : base(new PlayerProperty(), xmlElement) {
    }

    protected override void Init() {
        base.Init();
        // Each category gets its own controller instance, so each keeps a separate skill set.
        this.skillCardController = new SkillController(this);
        this.skillArtifactController = new SkillController(this);
        this.skillAbilityController = new SkillController(this);
        this.skillTestController = new SkillController(this);
        this.skillEyeController = new SkillController(this);
        this.skillTalentController = new SkillController(this);
    }

    /// <summary>
    /// 玩家角色模型初始化
    /// </summary>
    protected override void Refresh() {
        PlayerProperty property = ( ( PlayerProperty ) base.property );
        // Starting attack is the base constant plus the test bonus, with a separate big flat value
        // set below.
        property.attack.baseValue = Constant.playerBaseAttack + Constant.testPlayerAttack;
        property.attack.bigFixedValue = Constant.playerBaseFixedAttack;
        property.attack.growth = Constant.playerGrowthAttack;
        property.blockValue.baseValue = 0;
        // Block starts with zero value and a 0.33 rate, the same defaults PetModel uses.
        property.blockRate.baseValue = 0.33f;
        property.multiplyAttack.baseValue = Constant.playerMultiplyAttack;
        // The pet multiplier starts at the player's constant. PetModel takes this object as the
        // pet's own attack multiplier.
        property.multiplyAttackPet.baseValue = Constant.playerMultiplyAttack;
        property.criticalChance.baseValue = Constant.playerBaseCriticalChance;
        property.criticalDamage.baseValue = Constant.playerBaseCriticalDamage;
        property.maxHP.baseValue = Constant.playerBaseMaxHp;
        property.maxHP.fixedValue = Constant.playerFixedMaxHp;
        property.maxHP.growth = Constant.playerGrowthAttack;
        property.maxMP.baseValue = Constant.playerBaseMaxMp;
        property.cureMP.baseValue = Constant.playerBaseCureMP;
        property.suckMP.baseValue = Constant.playerBaseSuckMP;
        property.cureHP.baseValue = Constant.playerBaseCureHP;
        property.suckHP.baseValue = Constant.playerBaseSuckHP;
        property.ballLife.baseValue = Constant.playerBaseBallLife;
        property.bounciness.baseValue = Constant.playerBaseBounciness;
        property.attackSpeed.baseValue = Constant.playerBaseAttackSpeed;
        // Rest recovery for HP, MP and pet MP each starts at 0.2.
        property.restRecoverHP.baseValue = 0.2f;
        property.restRecoverMP.baseValue = 0.2f;
        property.restRecoverPetMP.baseValue = 0.2f;
        property.eliteAttack.baseValue = 1;
        property.bossAttack.baseValue = 1;
        property.battlePetCount.baseValue = 5;
        property.cardShowCount.baseValue = Constant.cardShowCount;
        property.cardChangeGold.baseValue = Constant.cardChangeCount;
        property.cardDiscountGold.baseValue = Constant.cardDiscountGold;
        property.skillPassiveBagCount.baseValue = Constant.skillPassiveSpoilsCount;
        property.skillActiveBagCount.baseValue = Constant.skillActiveSpoilsCount;
        property.attackElevate.baseValue = 1;
        property.monsterDropChancePet.baseValue = Constant.monsterDropChance_Pet;
        property.monsterDropChancePet1.baseValue = Constant.monsterDropChance_Pet1;
        property.monsterDropChancePet2.baseValue = Constant.monsterDropChance_Pet2;
        property.bossDropChancePet.baseValue = Constant.bossDropChance_Pet;
        property.bossDropChancePet1.baseValue = Constant.bossDropChance_Pet1;
        property.bossDropChancePet2.baseValue = Constant.bossDropChance_Pet2;
        property.petInheritCount.baseValue = Constant.petInheritAmount;
        property.skillInheritCount.baseValue = Constant.skillInheritAmount;
        // beAttackedCount starts at 9999, the same base value monsters receive.
        property.beAttackedCount.baseValue = 9999;
    }

    /// <summary>
    /// 升级需要的经验
    /// </summary>
    public override BigInteger GetNeedExp(int value) {
        // Adds 100 per requested level, so need rises with the curve and linearly.
        return BigIntegerUtils.Exponential(value, Constant.playerBaseExp, Constant.playerGrowthExp) + ( value * 100 );
    }

    public override void FixedUpdate() {
        base.FixedUpdate();
        // The base update runs first, then the six controllers in declaration order.
        this.skillCardController.Update();
        this.skillArtifactController.Update();
        this.skillAbilityController.Update();
        this.skillTestController.Update();
        this.skillEyeController.Update();
        this.skillTalentController.Update();
    }
}
