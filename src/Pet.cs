/*
 * A pet role that fights beside the player. SetModel sets up its attack and move controllers,
 * scale, animation and two fixed skills from a PetModel, and Fight and SetBattlePosition move it
 * into or out of battle. Experience gain is scaled by the gainExp property. While the pet's level
 * is not below the player's, gains are held one point short of a level-up.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;

public class Pet : Role {

    /// <summary>
    /// 宠物激活状态
    /// </summary>
    public bool activation;

    public bool isLock;

    public PetProperty property {
        get {
            return ( PetProperty ) base.property;
        }
    }

    /// <summary>
    /// 主角
    /// </summary>
    public Player player {
        get {
            return Singleton<PlayerManager>.Instance.player;
        }
    }

    /// <summary>
    /// 宠物出战的位置
    /// </summary>
    public Vector2 battlePosition { get; private set; }


    /// <summary>
    /// 设置宠物战斗状态
    /// </summary>
    public void Fight(bool value, Vector2 point) {
        // The position is stored before Fight(value) runs and cleared afterwards when leaving
        // battle, so the move controller's UpdatePlace sees the final state.
        this.battlePosition = point;
        this.Fight(value);
        if (!value) {
            this.battlePosition = Vector2.zero;
        }
        ( ( PetMoveController ) this.moveController ).UpdatePlace();
    }

    /// <summary>
    /// 设置宠物的战斗位置
    /// </summary>
    public void SetBattlePosition(Vector2 point) {
        // Vector2.zero means no slot, so the pet is withdrawn instead of being sent to the origin.
        if (point == Vector2.zero) {
            this.Fight(false, Vector2.zero);
        } else {
            this.Fight(true, point);
        }
    }

    /// <summary>
    /// A new list is built on every read.
    /// </summary>
    public override List<string> ally {
        get {
            List<string> temp = new List<string>();
            temp.Add("Pet");
            temp.Add("Player");
            return temp;
        }
    }

    public override List<string> enemy {
        get {
            List<string> temp = new List<string>();
            temp.Add("Monster");
            return temp;
        }
    }

    /// <summary>
    /// 设置宠物模型
    /// </summary>
    public override void SetModel(BaseRoleModel model) {
        base.SetModel(model);
        this.isLock = false;
        PetModel petModel = ( PetModel ) model;
        this.attackController = this.GetComponent<PetAttackController>();
        if (this.attackController == null) {
            this.attackController = this.gameObject.AddComponent<PetAttackController>();
        }
        this.attackController.enabledAttack = true;
        ( ( PetAttackController ) this.attackController ).isMeleeAttack = petModel.isMeleeAttack;

        this.GetComponent<PetMoveController>().speed =this.property.moveSpeed.value;
        this.transform.localScale = new Vector3(petModel.transformData.scale, petModel.transformData.scale, petModel.transformData.scale);

        this.animeImage.runAnime.url = "Stage/Role/Pet/" + petModel.id;
        this.animeImage.runAnime.animeSpeed = petModel.animeData.speed;
        this.animeImage.Run(AnimeRunType.DOWN);

        Skill petResurrection = this.skillEquipController.AddSkill("P99999");
        // The resurrection skill's level holds the revive time truncated to int, so 3.7 becomes 3.
        petResurrection.levelOriginal = ( int ) ( ( petModel.property ) as PetProperty ).reviveTime.value;

        Skill bondageRelease = this.skillEquipController.AddSkill("P99998");
        bondageRelease.levelOriginal = 1;

    }

    protected override void InitBody() {
        base.InitBody();
        foreach (Body body in this.bodyList) {
            body.hpColor = Color.green;
            body.openHP = true;
        }
    }

    /// <summary>
    /// 增加宠物自身经验
    /// </summary>
    public override void AddExp(BigInteger value) {
        // The gain is value × (1 + gainExp) × testGainExp. If the gain would complete the level
        // and the pet is at or above the player's level, exp stops at needExp − 1. For example,
        // need 100, exp 90, gain 30 and equal levels gives 99.
        if (( this.exp + ( BigIntegerUtils.Multiply(value, 1 + property.gainExp.value) ) * new BigInteger(Constant.testGainExp) ) >= this.needExp && this.level >= player.level) {
            exp = needExp-new BigInteger(1);
        } else {
            exp += ( BigIntegerUtils.Multiply(value, 1 + property.gainExp.value) ) * new BigInteger(Constant.testGainExp);
            if (this.exp >= this.needExp) {
                BigInteger temp = exp - needExp;
                this.level++;
                exp = temp;
                // Re-entering with zero gain handles any further level-ups and reapplies the
                // player-level cap against the new needExp.
                AddExp(0);
            }
        }
    }
}
