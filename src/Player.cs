/*
 * The player role owns the DeviceRole, the level-up effect, and the equipment, rune and card
 * controllers. It also exposes the six skill controllers held by its PlayerModel. Init creates a
 * level-1 DeviceRole, enables movement, raises onInit and then forwards any update from the six
 * skill controllers to onSkillUpdate. Experience passed to AddExp is scaled before the base role
 * applies it.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 玩家角色
/// </summary>
[RequireComponent(typeof(EquipController))]
[RequireComponent(typeof(PlayerMoveController))]
[RequireComponent(typeof(CardController))]
[RequireComponent(typeof(RuneController))]
public class Player : Role {

    public string heroID;

    public int promote;


    /// <summary>
    /// Replaced by a new level-1 instance on every Init.
    /// </summary>
    public DeviceRole deviceRole;

    public LevelupEffect levelupEffect;

    public EquipController equipController;

    public RuneController runeController;

    public CardController cardController;

    public PlayerEvent onInit { get; set; } = new PlayerEvent();

    /// <summary>
    /// 角色属性
    /// </summary>
    public PlayerProperty property {
        get {
            return ( ( PlayerProperty ) base.property );
        }
    }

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
    /// 增加玩家经验
    /// </summary>
    public override void AddExp(BigInteger value) {
        // The gain is value × (1 + gainExp) × testGainExp, so 100 with gainExp 0.5 becomes 150
        // times testGainExp.
        base.AddExp(BigIntegerUtils.Multiply(value, 1 + property.gainExp.value) * new BigInteger(Constant.testGainExp));
    }

    protected override void LevelUp() {
        // levelupEffect must be assigned, since it is used without a check.
        this.levelupEffect.Play();
    }

    /// <summary>
    /// 当前血量
    /// </summary>
    public BigInteger hp {
        get {
            // hp and hpMax come only from mainBody, not from the other bodies in bodyList.
            return this.mainBody.hp;
        }
    }

    /// <summary>
    /// 当前最大血量
    /// </summary>
    public BigInteger hpMax {
        get {
            return this.mainBody.hpMax;
        }
    }

    public PlayerMoveController playerMoveController {
        get {
            return ( PlayerMoveController ) this.moveController;
        }
    }

    /// <summary>
    /// These casts require the model to be a PlayerModel, whose Init creates the controllers.
    /// </summary>
    public SkillController skillCardController {
        get {
            return ( ( PlayerModel ) model ).skillCardController;
        }
    }

    public SkillController skillArtifactController {
        get {
            return ( ( PlayerModel ) model ).skillArtifactController;
        }
    }

    public SkillController skillAbilityController {
        get {
            return ( ( PlayerModel ) model ).skillAbilityController;
        }
    }

    public SkillController skillTestController {
        get {
            return ( ( PlayerModel ) model ).skillTestController;
        }
    }

    public SkillController skillEyeController {
        get {
            return ( ( PlayerModel ) model ).skillEyeController;
        }
    }

    public SkillController skillTalentController {
        get {
            return ( ( PlayerModel ) model ).skillTalentController;
        }
    }

    /// <summary>
    /// 复活
    /// </summary>
    public void Revive() {
        // Revival calls Refresh on every body in bodyList.
        foreach (Body body in this.bodyList) {
            body.Refresh();
        }
    }

    public override void Dead() {
        base.Dead();
        Debug.Log("playerDead");
    }

    public override void Init() {
        base.Init();
        this.id = "player";
        this.deviceRole = new DeviceRole();
        this.deviceRole.level = 1;
        this.playerMoveController.canMove = true;
        // onInit fires before the skill listeners below are attached, so its handlers run before
        // any skill update is forwarded.
        this.onInit.Invoke();
        // Each onUpdate's string argument is dropped, so listeners only learn that some skill set
        // changed.
        this.skillCardController.onUpdate.AddListener(delegate (string v) {
            this.onSkillUpdate.Invoke();
        });
        this.skillArtifactController.onUpdate.AddListener(delegate (string v) {
            this.onSkillUpdate.Invoke();
        });
        this.skillAbilityController.onUpdate.AddListener(delegate (string v) {
            this.onSkillUpdate.Invoke();
        });
        this.skillTestController.onUpdate.AddListener(delegate (string v) {
            this.onSkillUpdate.Invoke();
        });
        this.skillEyeController.onUpdate.AddListener(delegate (string v) {
            this.onSkillUpdate.Invoke();
        });
        this.skillTalentController.onUpdate.AddListener(delegate (string v) {
            this.onSkillUpdate.Invoke();
        });
    }

    private void Update() {
        // Unity runs this every frame. Pressing the 2 key adds nine fixed card skills and enables
        // each one.
        if (Input.GetKeyDown(KeyCode.Alpha2)) {
            this.skillCardController.AddSkill("C515001").enabled = true;
            this.skillCardController.AddSkill("C515002").enabled = true;
            this.skillCardController.AddSkill("C515003").enabled = true;
            this.skillCardController.AddSkill("C517001").enabled = true;
            this.skillCardController.AddSkill("C517002").enabled = true;
            this.skillCardController.AddSkill("C517003").enabled = true;
            this.skillCardController.AddSkill("C518001").enabled = true;
            this.skillCardController.AddSkill("C518004").enabled = true;
            this.skillCardController.AddSkill("C518003").enabled = true;
        }
    }

    public class PlayerEvent : UnityEvent { }

}
