/*
 * Fills a monster's properties, skills, transform, animation, movement pattern and rank from the
 * XML sections BaseRoleModel exposes. Fixed defaults are written first and XML values then
 * override or add to them. The defense, attack and life/progress values are read only when their
 * section is present. The grade picks the MonsterType, and the top grade also adds immunities.
 */
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using DG.Tweening;
using UnityEngine;


/// <summary>
/// 怪物角色类
/// </summary>
public class MonsterModel : BaseRoleModel {

    public MonsterMoveData moveData;

    public MonsterType monsterType;

    public HurtElement hurtElement;

    public int progressCount = 1;

    /// <summary>
    /// Defaults to 1. Refresh replaces it with the XML life multiplied by the current mission
    /// difficulty.
    /// </summary>
    public float life = 1f;

    /// <summary>
    /// 声明技能列表
    /// </summary>
    public List<string> skillList = new List<string>();

    public MonsterModel(XmlElement xmlElement = null) : base(new MonsterProperty(), xmlElement) {

    }

    protected override void Refresh() {

        property.multiplyAttack.baseValue = 1;

        property.attack.growth = Constant.monsterGrowthAttack;

        property.maxHP.modulus = 1;
        property.maxHP.baseValue = Constant.monsterBaseHp;

        // Extra flat HP grows by 10 for each level above 1: level 1 adds 0 and level 5 adds 40.
        property.maxHP.fixedValue = (level-1) * 10;

        property.maxHP.growth = Constant.monsterGrowthHp;
        property.attack.bigFixedValue = Constant.monsterBaseAttack;
        property.ballLife.baseValue = 1;

        property.beAttackedCount.baseValue = 9999;

        if (propertyXml != null) {
            // An XML life of 2 at difficulty 1.5 gives 3. The progressCount attribute must also be
            // present whenever the property section exists.
            life = float.Parse(this.propertyXml.Attributes["life"].Value, CultureInfo.InvariantCulture) * MonoSingleton<MissionManager>.Instance.difficulty;
            this.progressCount = int.Parse(this.propertyXml.Attributes["progressCount"].Value);
        }
       
        // Each Skill child adds its id attribute, appended to whatever skillList already holds.
        foreach (XmlElement skillElement in skillXml.SelectNodes("Skill")) {
            this.skillList.Add(skillElement.GetAttribute("id"));
        }
        if(defenseXml != null) {
            // Once the defense section exists, all six of these attributes must be present, since
            // each is read without a check.
            property.defense.baseValue = float.Parse(defenseXml.Attributes["defense"].Value, CultureInfo.InvariantCulture);
            property.physicalResistance.baseValue = float.Parse(defenseXml.Attributes["physical"].Value, CultureInfo.InvariantCulture);
            property.iceResistance.baseValue = float.Parse(defenseXml.Attributes["ice"].Value, CultureInfo.InvariantCulture);
            property.fireResistance.baseValue = float.Parse(defenseXml.Attributes["fire"].Value, CultureInfo.InvariantCulture);
            property.thunderResistance.baseValue = float.Parse(defenseXml.Attributes["thunder"].Value, CultureInfo.InvariantCulture);
            property.dodge.baseValue = float.Parse(defenseXml.Attributes["dodge"].Value, CultureInfo.InvariantCulture);
        }
        if(attackXml != null) {
            // Only monsters that have an attack section are marked able to shoot.
            canShoot = true;
            property.attack.baseValue = float.Parse(attackXml.Attributes["attack"].Value, CultureInfo.InvariantCulture);
            property.criticalChance.baseValue = float.Parse(attackXml.Attributes["criticalChance"].Value, CultureInfo.InvariantCulture);
            property.criticalDamage.baseValue = float.Parse(attackXml.Attributes["criticalDamage"].Value, CultureInfo.InvariantCulture);
            property.attackSpeed.baseValue = float.Parse(attackXml.Attributes["speed"].Value, CultureInfo.InvariantCulture);
            property.physicalAttack.baseValue = float.Parse(attackXml.Attributes["physical"].Value, CultureInfo.InvariantCulture);
            property.fireAttack.baseValue = float.Parse(attackXml.Attributes["fire"].Value, CultureInfo.InvariantCulture);
            property.iceAttack.baseValue = float.Parse(attackXml.Attributes["ice"].Value, CultureInfo.InvariantCulture);
            property.thunderAttack.baseValue = float.Parse(attackXml.Attributes["thunder"].Value, CultureInfo.InvariantCulture);
            int temp = int.Parse(this.attackXml.Attributes["element"].Value);
            // Element codes 1 to 4 each set one slot of HurtElement's six to 1. Any other code
            // leaves hurtElement unchanged.
            switch (temp) {
                case 1:
                    this.hurtElement = new HurtElement(1, 0, 0, 0, 0, 0);
                    break;
                case 2:
                    this.hurtElement = new HurtElement(0, 1, 0, 0, 0, 0);
                    break;
                case 3:
                    this.hurtElement = new HurtElement(0, 0, 1, 0, 0, 0);
                    break;
                case 4:
                    this.hurtElement = new HurtElement(0, 0, 0, 1, 0, 0);
                    break;
            }
        }
        if(moveXml != null) {
            property.moveSpeed.baseValue = float.Parse(moveXml.Attributes["speed"].Value, CultureInfo.InvariantCulture);
            // Movement speed counts as invariable only when the attribute is exactly 1.
            property.moveSpeed.invariable = int.Parse(moveXml.Attributes["invariable"].Value) == 1;
        }
        
        transformData = new TransformData();
        transformData.scale = float.Parse(transformXml.Attributes["scale"].Value, CultureInfo.InvariantCulture);

        animeData = new AnimeData();
        animeData.speed = float.Parse(animeXml.Attributes["speed"].Value, CultureInfo.InvariantCulture);
        animeData.type = animeXml.Attributes["type"].Value;

        moveData = new MonsterMoveData();
        // Type codes 1, 2 and 3 map to horizontal, vertical and combined movement. Any other code
        // keeps the MonsterMoveData default.
        int tType = int.Parse(this.moveXml.Attributes["type"].Value);
        if (tType == 1) {
            this.moveData.type = MonsterMoveType.HORIZONTAL;
        }
        if (tType == 2) {
            this.moveData.type = MonsterMoveType.VERTICAL;
        }
        if (tType == 3) {
            this.moveData.type = MonsterMoveType.HORIZONTALVERTICAL;
        }
        // Grades 1 to 4 select common, rare, elite and boss. Any other grade leaves monsterType at
        // its default.
        switch (this.grade) {
            case 1:
                this.monsterType =  MonsterType.COMMON;
                break;
            case 2:
                this.monsterType = MonsterType.RARE;
                break;
            case 3:
                this.monsterType = MonsterType.ELITE;
                break;
            case 4:
                this.monsterType = MonsterType.BOSS;
                // Bosses become immune to the Attack, Skill and Move role limits.
                this.immuneList.Add(RoleLimit.Attack);
                this.immuneList.Add(RoleLimit.Skill);
                this.immuneList.Add(RoleLimit.Move);
                break;
        }
        
    }
}
