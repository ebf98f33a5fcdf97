/*
 * Static readonly tuning values: base amounts, growth rates, chances, counts, resource paths and
 * test multipliers, read by other classes. For example, AccountManager feeds the soul stone and
 * ability pairs into its reward and cost formulas. Being readonly, each field is fixed once the
 * class has initialized.
 */
using UnityEngine;
using System.Numerics;

public static class Constant {
	//初始金币
	public static readonly int initialGold = 0;

	/// <summary>
	/// The literal 9000000000 is beyond int range, so it is a long converted to float. A float
	/// cannot hold it exactly and keeps the nearest representable value.
	/// </summary>
	public static readonly float maxExp = (float)9000000000;
	public static readonly float maxLevel = 2000;
	public static readonly float initialExp = 50f;
	public static readonly int levelUpGetTalentCount = 1;
	public static readonly int missionTargetProgress = 350;
	public static readonly int monsterCount = 1;
	public static readonly float monsterRate = 0.1f;
	public static readonly int monsterAddCount = 1;
	/// <summary>
	/// Equals int.MaxValue, so adding anything to it in unchecked int arithmetic wraps to a
	/// negative number.
	/// </summary>
	public static readonly int missionTime = 2147483647;
	public static readonly float eliteRate = 0.05f;
	public static readonly float rateRate = 0.01f;

	//怪物血量、金币、经验
	public static readonly int monsterBaseHp = 45;
	public static readonly float monsterMultipleGold = 10;
	public static readonly int monsterBaseGold = 80;
	public static readonly int monsterBaseExp = 120;
	public static readonly float monsterGrowthHp = 0.07f;
	public static readonly float monsterGrowthGold = 0.3f;
	public static readonly float monsterGrowthExp = 0.04f;
	public static readonly int monsterBaseAttack = 15;
	public static readonly float monsterGrowthAttack = 0.04f;

	//宠物基础伤害、固定伤害
	public static readonly int petBaseAttack = 25;
	public static readonly int petBaseFixedAttack = 100;
	//角色基础伤害、固定伤害
	public static readonly int playerBaseAttack = 20;
	public static readonly int playerBaseFixedAttack = 80;
	//角色基础暴击率、暴击伤害
	public static readonly float playerBaseCriticalChance = 0.1f;
	public static readonly float playerBaseCriticalDamage = 0.5f;
	//角色血量、魔量
	public static readonly int playerBaseMaxHp = 20;
	public static readonly int playerFixedMaxHp = 600;
	public static readonly int playerBaseMaxMp = 200;
	//角色治疗魔法、生命值、吸取魔法、生命值
	public static readonly float playerBaseCureMP = 2;
	public static readonly float playerBaseCureHP = 1;
	public static readonly float playerBaseSuckMP = 0;
	public static readonly float playerBaseSuckHP = 0;
	//角色攻击速度、球数、弹性
	public static readonly int playerBaseBallLife = 4;
	public static readonly float playerBaseBounciness = 0.6f;
	public static readonly float playerBaseAttackSpeed = 0.6f;
	//角色增长率
	public static readonly float playerGrowthAttack = 0.06f;
	public static readonly int playerBaseExp = 20;
	public static readonly float playerGrowthExp = 0.2f;
	public static readonly float playerGrowthHP = 0.04f;

	//宠物基础经验
	public static readonly int petBaseExp = 20;
	//宠物基础增加经验
	public static readonly int petBaseGainExp = 5;
	//宠物增长率
	public static readonly float petGrowthExp = 0.5f;
	//宠物突破等级增幅倍数
	public static readonly int petExpMultiple = 2;
	//宠物战斗倍数
	public static readonly float petMultiplyAttack = 1f;
	//宠物增长率
	public static readonly float petGrowthAttack = 0.06f;
	//角色战斗倍数
	public static readonly float playerMultiplyAttack = 1f;
	//角色战斗金币
	public static readonly float playerMultiplyGold = 0f;
	//抽取卡片数量
	public static readonly int cardShowCount = 5;
	public static readonly int cardChangeCount = 2;
	public static readonly int cardDiscountGold = 0;
	//技能被动掉落数量
	public static readonly int skillPassiveSpoilsCount = 10;
	/// <summary>
	/// 技能主动掉落数量
	/// </summary>
	public static readonly int skillActiveSpoilsCount = 2;
	//解锁天赋，金币初始个数、增长率
	public static readonly int abilityBaseGold = 5;
	/// <summary>
	/// AccountManager.abilityUnlockGold computes ceil(abilityBaseGold * (1 + abilityGrowGold)^n),
	/// so raising either value raises every later cost. For example, at n = 50 the cost is ceil(5 *
	/// 1.02^50) = ceil(13.46) = 14.
	/// </summary>
	public static readonly float abilityGrowGold = 0.02f;
	//商店，魂石，初始个数，增长率
	public static readonly int soulStoneBaseGold = 5;
	/// <summary>
	/// GetSoulStoneByMission subtracts 4 after the ceiling, so lowering soulStoneBaseGold cuts
	/// early rewards sharply. With a base of 4, level 2 would pay ceil(4.33) - 4 = 1; with a base
	/// of 3, it would pay 0.
	/// </summary>
	public static readonly float soulStoneGrowGold = 0.04f;
	//宠物继承概率
	public static readonly float petInheritAmount = 1f;
	public static readonly float skillInheritAmount = 1f;
	//关卡金币增益
	public static readonly int missionGold = 2;
	//宠物合成的宠物数量
	public static readonly int synthesisPetCount = 3;
	//效果范围
	public static readonly float effectRadius = 20;

	//掉落概率
	public static readonly float monsterDropChance_Equip = 0.0005f;
	/// <summary>
	/// Read as fractions of one, as the heading's probabilities suggest, 0.0005 would be 0.05% and
	/// 1 would be certain.
	/// </summary>
	public static readonly float monsterDropChance_Equip2 = 0.4f;
	public static readonly float monsterDropChance_Equip3 = 0.2f;
	public static readonly float monsterDropChance_Equip4 = 0.05f;
	public static readonly float monsterDropChance_Equip5 = 0.01f;
	public static readonly float bossDropChance_Equip = 1f;
	public static readonly float bossDropChance_Equip2 = 0.4f;
	public static readonly float bossDropChance_Equip3 = 0.3f;
	public static readonly float bossDropChance_Equip4 = 0.2f;
	public static readonly float bossDropChance_Equip5 = 0.01f;

	public static readonly float monsterDropChance_Pet = 0.001f;
	public static readonly float monsterDropChance_Pet1 = 1f;
	public static readonly float monsterDropChance_Pet2 = 1f;
	public static readonly float monsterDropChance_Pet3 = 1f;
	public static readonly float monsterDropChance_Pet4 = 1f;
	public static readonly float monsterDropChance_Pet5 = 1f;
	public static readonly float bossDropChance_Pet = 1f;
	public static readonly float bossDropChance_Pet1 = 1f;
	public static readonly float bossDropChance_Pet2 = 1f;
	public static readonly float bossDropChance_Pet3 = 1f;
	public static readonly float bossDropChance_Pet4 = 1f;
	public static readonly float bossDropChance_Pet5 = 1f;
	public static readonly float petDropChance_r = 0.2f;
	public static readonly float petDropChance_sr = 0.1f;
	public static readonly float petDropChance_ssr = 0.01f;
	public static readonly float petRefreshRate1_2 = 0.2f;
	public static readonly float petRefreshRate1_3 = 0.1f;
	public static readonly float petRefreshRate1_4 = 0.05f;
	public static readonly float petRefreshRate1_5 = 0.01f;
	/// <summary>
	/// Pet decompose values go 20, 80, 160, 320 and then jump fivefold to 1600, while the middle
	/// steps only double.
	/// </summary>
	public static readonly int petDecompose1 = 20;
	public static readonly int petDecompose2 = 80;
	public static readonly int petDecompose3 = 160;
	public static readonly int petDecompose4 = 320;
	public static readonly int petDecompose5 = 1600;

	//测试
	public static readonly int testGainExp = 1; //获得经验倍数
	/// <summary>
	/// testGainEquip and testGainPet are 0 while testGainExp and testGainGold are 1. Per their
	/// comments, 1 is a neutral multiplier and 0 is a zero chance.
	/// </summary>
	public static readonly float testGainEquip = 0f; //获得装备概率
	public static readonly float testGainGold = 1; //获得金币倍数
	public static readonly float testGainPet = 0f; //获得宠物概率
	public static readonly int testPlayerAttack = 0; //玩家攻击
	public static readonly int testMonsterHP = 1; //怪物生命
	public static readonly bool noMonster = false; //有无怪物

	//装备附加技能数组
	public static readonly string[] equipEffectSkill = new string[] { "", "500000", "500001", "500002" };
	//极炎 = 1
	public static readonly int ELEMENT_FIRE = 1;
	//极冰 = 2
	public static readonly int ELEMENT_ICE = 2;
	//幻雷 = 3
	public static readonly int ELEMENT_LIGHTNING = 3;

	//装备图片路径
	public static readonly string EquipImage = "UI/Image/EquipImagePreb";
	//宠物图片路径
	public static readonly string PetImage = "UI/Image/PetImage";
	//宠物图片框路径
	public static readonly string PetImageFrame = "UI/Image/PetImageFrame";
	//宠物战斗图片路径
	public static readonly string PetBattleImage = "UI/Image/PetBattleImage";

	//不同阶装备附加属性数量
	public static readonly int equipAttributeCount_1 = 1;
	/// <summary>
	/// Attribute counts per tier run 1, 2, 3, 5, 7, so they do not grow by a fixed step.
	/// </summary>
	public static readonly int equipAttributeCount_2 = 2;
	public static readonly int equipAttributeCount_3 = 3;
	public static readonly int equipAttributeCount_4 = 5;
	public static readonly int equipAttributeCount_5 = 7;
	//攻击增长
	public static readonly float equipAttackGrowth = 0.04f;
	public static readonly int equipAttackBase = 25;
	//生命范围
	public static readonly float equipHPRangeMin = 0.1f;
	public static readonly float equipHPRangeMax = 0.5f;
	//恢复生命增长
	public static readonly float equipCureHPGrowth = 0.1f;
	public static readonly int equipCureHPBase = 1;
	//生命增长
	public static readonly float equipHPGrowth = 0.04f;
	public static readonly int equipHPBase = 25;
	//弹球范围
	public static readonly int equipBallMin = 1;
	public static readonly int equipBallMax = 4;
	//暴击率范围
	public static readonly float equipCriticalChanceMin = 0.01f;
	public static readonly float equipCriticalChanceMax = 0.13f;
	//暴击伤害
	public static readonly float equipCriticalDamageMin = 0.2f;
	public static readonly float equipCriticalDamageMax = 1f;
	//锻造
	public static readonly int forging_1 = 5;
	/// <summary>
	/// Forging values go 5, 15, 30, 60, 120: the first step triples and each later step doubles.
	/// </summary>
	public static readonly int forging_2 = 15;
	public static readonly int forging_3 = 30;
	public static readonly int forging_4 = 60;
	public static readonly int forging_5 = 120;
	//强化系数
	public static readonly float coefficientPart1 = 1.5f;
	public static readonly float coefficientPart2 = 1.2f;
	public static readonly float coefficientPart3 = 1;
	//分解
	public static readonly int decompose_1 = 2;
	/// <summary>
	/// Decompose values double at each tier, from 2 up to 32.
	/// </summary>
	public static readonly int decompose_2 = 4;
	public static readonly int decompose_3 = 8;
	public static readonly int decompose_4 = 16;
	public static readonly int decompose_5 = 32;
}
