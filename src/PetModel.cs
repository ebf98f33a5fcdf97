/*
 * Builds a pet's stats from constants and XML, and links each pet stat to the player's matching
 * pet bonus property. It also keeps lists of fixed and random skill tiers. UpdateLevel walks both
 * lists and adds or raises each skill whose level limit the pet has reached. GetNeedExp defines
 * the experience curve, and GetSkillData draws a random candidate into randomSkillId, rejecting
 * skills already listed or whose prerequisite is missing.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Xml;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 宠物角色类
/// </summary>
public class PetModel : BaseRoleModel {
    /// <summary>
    /// 宠物稀有度
    /// </summary>
    public string rare;

    /// <summary>
    /// 宠物介绍
    /// </summary>
    public string position;

    /// <summary>
    /// 固定战法列表
    /// </summary>
    public List<RoleSkillData> skillList = new List<RoleSkillData>();

    /// <summary>
    /// 随机战法列表
    /// </summary>
    public List<RoleSkillData> uniqueSkillList = new List<RoleSkillData>();

    public PetModel(XmlElement xmlElement = null) : base(new PetProperty(), xmlElement) {
    }

    /// <summary>
    /// Refresh reads this, so a player must exist in PlayerManager before a pet model refreshes.
    /// </summary>
    public Player player {
        get {
            return Singleton<PlayerManager>.Instance.player;
        }
    }

    protected override void Refresh() {
        PetProperty property = ( ( PetProperty ) base.property );

        property.attack.baseValue = Constant.petBaseAttack;

        property.attack.growth = Constant.playerGrowthAttack;

        property.gainExp.baseValue = Constant.petBaseGainExp;

        property.blockValue.baseValue = 0;
        property.blockRate.baseValue = 0.33f;

        property.maxHP.growth = Constant.playerGrowthHP;
        property.maxHP.baseValue = Constant.playerBaseMaxHp;
        // propertyXml is read without a null check, so the maxHp, cureHP, reviveTime and
        // beAttackedCount attributes are required.
        property.maxHP.fixedValue = float.Parse(propertyXml.Attributes["maxHp"].Value, CultureInfo.InvariantCulture);

        property.cureHP.baseValue = float.Parse(this.propertyXml.Attributes["cureHP"].Value, CultureInfo.InvariantCulture);

        property.reviveTime.baseValue = float.Parse(this.propertyXml.Attributes["reviveTime"].Value, CultureInfo.InvariantCulture);

        property.beAttackedCount.baseValue = float.Parse(this.propertyXml.Attributes["beAttackedCount"].Value, CultureInfo.InvariantCulture);

        // The attack multiplier object itself is taken from the player. The stats below keep their
        // own objects and only point their playerPropertyVO at the player's pet counterpart.
        property.multiplyAttack = player.property.multiplyAttackPet;
        property.ballLife.playerPropertyVO = player.property.ballLifePet;
        property.attack.playerPropertyVO = player.property.attackPet;
        property.criticalChance.playerPropertyVO = player.property.criticalChancePet;
        property.criticalDamage.playerPropertyVO = player.property.criticalDamagePet;
        property.maxHP.playerPropertyVO = player.property.maxHPPet;
        property.cureHP.playerPropertyVO = player.property.cureHPPet;
        property.dodge.playerPropertyVO = player.property.dodgePet;
        property.attackSpeed.playerPropertyVO = player.property.attackSpeedPet;
        property.defense.playerPropertyVO = player.property.defensePet;
        property.blockValue.playerPropertyVO = player.property.blockValuePet;
        property.blockRate.playerPropertyVO = player.property.blockRatePet;
        property.physicalResistance.playerPropertyVO = player.property.physicalResistancePet;
        property.iceResistance.playerPropertyVO = player.property.iceResistancePet;
        property.fireResistance.playerPropertyVO = player.property.fireResistancePet;
        property.thunderResistance.playerPropertyVO = player.property.thunderResistancePet;
        property.physicalAttack.playerPropertyVO = player.property.physicalAttackPet;
        property.iceAttack.playerPropertyVO = player.property.iceAttackPet;
        property.fireAttack.playerPropertyVO = player.property.fireAttackPet;
        property.thunderAttack.playerPropertyVO = player.property.thunderAttackPet;
        property.gainExp.playerPropertyVO = player.property.gainExpPet;

        this.rare = this.GetString("rare");
        foreach (XmlElement skillElement in skillXml.SelectNodes("Skill")) {
            string id = skillElement.GetAttribute("id");
            string level = skillElement.GetAttribute("level");
            string limit = skillElement.GetAttribute("limit");
            // Packs the attributes as "id:level:limit" so RoleSkillData can split comma lists of
            // levels and limits. For example, id S1 with level "1,2" and limit "1,10" gives two
            // tiers.
            RoleSkillData skillData = new RoleSkillData(id + ":" + level + ":" + limit);
            this.skillList.Add(skillData);
        }

        if (defenseXml != null) {
            property.defense.baseValue = float.Parse(defenseXml.Attributes["defense"].Value, CultureInfo.InvariantCulture);
            property.physicalResistance.baseValue = float.Parse(defenseXml.Attributes["physical"].Value, CultureInfo.InvariantCulture);
            property.iceResistance.baseValue = float.Parse(defenseXml.Attributes["ice"].Value, CultureInfo.InvariantCulture);
            property.fireResistance.baseValue = float.Parse(defenseXml.Attributes["fire"].Value, CultureInfo.InvariantCulture);
            property.thunderResistance.baseValue = float.Parse(defenseXml.Attributes["thunder"].Value, CultureInfo.InvariantCulture);
            property.dodge.baseValue = float.Parse(defenseXml.Attributes["dodge"].Value, CultureInfo.InvariantCulture);
        }
        if (attackXml != null) {
            // Flat attack is the XML value parsed as a BigInteger plus petBaseFixedAttack.
            property.attack.bigFixedValue = BigInteger.Parse(attackXml.Attributes["attack"].Value) + Constant.petBaseFixedAttack;
            property.criticalChance.baseValue = float.Parse(attackXml.Attributes["criticalChance"].Value, CultureInfo.InvariantCulture);
            property.criticalDamage.baseValue = float.Parse(attackXml.Attributes["criticalDamage"].Value, CultureInfo.InvariantCulture);
            canShoot = true;
            property.attackSpeed.baseValue = float.Parse(attackXml.Attributes["speed"].Value, CultureInfo.InvariantCulture);
            // A nonzero ballLife makes a ranged pet with that projectile life, and zero makes a
            // melee pet with attack range 10. Pet.SetModel copies isMeleeAttack to the attack
            // controller.
            if (int.Parse(attackXml.Attributes["ballLife"].Value) != 0) {
                this.isMeleeAttack = false;
                ( ( PetProperty ) property ).ballLife.baseValue = int.Parse(attackXml.Attributes["ballLife"].Value);
            } else {
                this.isMeleeAttack = true;
                ( ( PetProperty ) property ).attackRange.baseValue = 10f;
            }
        }
        if (moveXml != null) {
            property.moveSpeed.baseValue = float.Parse(moveXml.Attributes["speed"].Value, CultureInfo.InvariantCulture);
        }
        transformData = new TransformData();
        transformData.scale = float.Parse(transformXml.Attributes["scale"].Value, CultureInfo.InvariantCulture);
        animeData = new AnimeData();
        animeData.speed = float.Parse(animeXml.Attributes["speed"].Value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 随机获取技能
    /// </summary>
    public void RandomSkill() {
    }

    /// <summary>
    /// 按等级更新技能
    /// </summary>
    public override void UpdateLevel() {
        // Tiers whose limit is at or below the pet's level are applied in list order. A missing
        // skill is added at the tier level, and an existing one is raised only if its level is
        // lower, so the last reached tier wins. Levels 1,2,3 with limits 1,10,20 at pet level 12
        // end at skill level 2.
        void SkillHandle(RoleSkillData rsd) {
            foreach (RoleSkillLevelData skillData in rsd.list) {
                if (this.level >= skillData.limit) {
                    Skill skill = skillController.GetSkillById(skillData.id);
                    if (skill == null) {
                        skill = this.skillController.AddSkill(skillData.id, skillData.level);
                    } else {
                        if (skill.level < skillData.level) {
                            skill.levelOriginal = skillData.level;
                        }
                    }
                    skill.UpdateLevel();
                }
            }
        }

        for (int i = 0; i < this.skillList.Count; i++) {
            SkillHandle(this.skillList[i]);
        }

        for (int i = 0; i < this.uniqueSkillList.Count; i++) {
            SkillHandle(this.uniqueSkillList[i]);
        }

    }

    /// <summary>
    /// 随机技能
    /// </summary>
    private bool GetSkillData() {
        // Picks an id uniformly at random from SkillManager.petList. The Debug.Log only records
        // ids missing from skillDictionary before the lookup.
        string pieceID = SkillManager.petList[UnityEngine.Random.Range(0, SkillManager.petList.Count)];

        if (!SkillManager.skillDictionary.ContainsKey(pieceID)) {
            Debug.Log(pieceID);
        }

        SkillData skillData = SkillManager.skillDictionary[pieceID];
        // A non-empty prepose names a prerequisite skill the pet must already hold, otherwise the
        // draw fails.
        if (skillData.prepose != "") {
            Skill skill = this.skillController.GetSkillById(skillData.prepose);
            if (skill == null) {
                this.randomSkillId = "";
                return false;
            }
        }
        List<string> skillidList = new List<string>();
        foreach (RoleSkillData rsd in this.uniqueSkillList) {
            skillidList.Add(rsd.id);
        }
        foreach (RoleSkillData rsd in this.skillList) {
            skillidList.Add(rsd.id);
        }

        // A skill already in either list also fails the draw. On any failure randomSkillId is set
        // to an empty string.
        foreach (string skillid in skillidList) {
            if (skillid == skillData.id) {
                this.randomSkillId = "";
                return false;
            }
        }
        this.randomSkillId = skillData.id;
        return true;
    }
    /// <summary>
    /// Holds the result of the last GetSkillData draw, empty after a failed one.
    /// </summary>
    private string randomSkillId;

    /// <summary>
    /// 升级需要的经验
    /// </summary>
    public override BigInteger GetNeedExp(int value) {
        // The curve term uses the requested level, while the linear term adds twenty times the
        // model's current level.
        return BigIntegerUtils.Exponential(value, Constant.petBaseExp, Constant.petGrowthExp) + ( level * 20 );
    }

}
