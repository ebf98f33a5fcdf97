/*
 * Keeps the player's run state in one singleton: gold, the two skill synthesis lists, owned pets
 * and their 5 by 3 battle grid, egg counters, equipment grouped by slot and crafting materials.
 * Init attaches a new PlayerModel to the player and forwards events from the player's
 * sub-controllers to this class's own UnityEvents, so listeners subscribe here rather than to each
 * controller. It also hooks mission events to reset the player on a new phase and to revive and
 * hide pets when a scene ends. Most mutators change a list or counter first and then raise the
 * matching event. Init must run before any member that reads player or its model, and the
 * equipment lists exist only once the player's onInit listener has run.
 */
using Assets.Scripts.Utils;
using System;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Numerics;
using System.Linq;
using Vector2 = UnityEngine.Vector2;

public class PlayerManager : Singleton<PlayerManager>
{
	/// <summary>
	/// 场景位置
	/// </summary>
	public string scenePosition;

	/// <summary>
	/// 当前玩家配置ID
	/// </summary>
	public string currentFormationDataId;
	/// <summary>
	/// 玩家
	/// </summary>
	public Player player { get; private set; }

	/// <summary>
	/// Events without a payload; each is raised after the matching value has already changed, so
	/// listeners read the new state from this manager.
	/// </summary>
	public PlayerManagerEvent onLevelChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onDead { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onHpChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onMpChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onExpChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onGoldChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onGemstoneCountChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onPetStuffChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onClearEquip { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onPetFull { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onInitPlayer { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onDimensity { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onGoldShortage { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onTalentChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onFormationChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onDeviceLevelChange { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onEgg1Change { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onEgg2Change { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onEgg3Change { get; set; } = new PlayerManagerEvent();
	public PlayerManagerEvent onEgg4Change { get; set; } = new PlayerManagerEvent();
	/// <summary>
	/// Pet events carry the array of pets affected by one operation, so a batch add, remove or
	/// synthesis raises a single event.
	/// </summary>
	public PetManagerEvent onAddPet { get; set; } = new PetManagerEvent();
	public PetManagerEvent onRemovePet { get; set; } = new PetManagerEvent();
	public PetManagerEvent onDecomposePet { get; set; } = new PetManagerEvent();
	public PetManagerEvent onPetFight { get; set; } = new PetManagerEvent();
	public PetManagerEvent onPetLock { get; set; } = new PetManagerEvent();
	public PetManagerEvent onPetRest { get; set; } = new PetManagerEvent();
	public PetManagerEvent onPetExpChange { get; set; } = new PetManagerEvent();
	public PetManagerEvent onSynthesisPet { get; set; } = new PetManagerEvent();
	public PetManagerEvent onPetPositionChange { get; set; } = new PetManagerEvent();
	/// <summary>
	/// Skill events carry a string: for the pool and pending lists it is the serialized "id,level;"
	/// code, for the other controllers it is whatever their onUpdate passes.
	/// </summary>
	public PlayerSkillEvent onUpdateSkill { get; set; } = new PlayerSkillEvent();
	public PlayerSkillEvent onUpdateCardSkill { get; set; } = new PlayerSkillEvent();
	public PlayerSkillEvent onUpdateAbilitySkill { get; set; } = new PlayerSkillEvent();
	public PlayerSkillEvent onUpdateArtifactSkill { get; set; } = new PlayerSkillEvent();
	public PlayerSkillEvent onUpdateEyeSkill { get; set; } = new PlayerSkillEvent();
	public PlayerSkillEvent onUpdateTalentSkill { get; set; } = new PlayerSkillEvent();
	public PlayerSkillEvent onUpdateTodoSkill { get; set; } = new PlayerSkillEvent();
	public PlayerSkillEvent onUpdatePoolSkill { get; set; } = new PlayerSkillEvent();
	public PlayerComposeSkillEvent onSynthesisSkillComplete { get; set; } = new PlayerComposeSkillEvent();
	public PlayerComposeSkillEvent onSynthesisSkillFail { get; set; } = new PlayerComposeSkillEvent();
	public PlayerEquipEvent onAddEquip { get; set; } = new PlayerEquipEvent();
	public PlayerEquipEvent onDressEquip { get; set; } = new PlayerEquipEvent();
	public PlayerEquipEvent onUnDressEquip { get; set; } = new PlayerEquipEvent();
	/// <summary>
	/// Sell, decompose and remove all pass the array of equipment handled by that call.
	/// </summary>
	public PlayerDecomposeEquipEvent onDecomposeEquip { get; set; } = new PlayerDecomposeEquipEvent();
	public PlayerDecomposeEquipEvent onSellEquip { get; set; } = new PlayerDecomposeEquipEvent();
	public PlayerDecomposeEquipEvent onRemoveEquip { get; set; } = new PlayerDecomposeEquipEvent();

	public PlayerCardEvent onAddCard { get; set; } = new PlayerCardEvent();
	public PlayerCardEvent onRemoveCard { get; set; } = new PlayerCardEvent();


	//合成池
	public List<Skill> poolSkills { get; private set; } = new List<Skill>();
	//待合成池
	public List<Skill> todoSkills { get; private set; } = new List<Skill>();
	//已拥有宠物
	public List<Pet> petList = new List<Pet>();
	//出战宠物
	public List<Pet> battlePetList = new List<Pet>();
	//战斗单位
	public List<Role> allyList = new List<Role>();
	//宠物位置区域
	public Dictionary<Vector2, Pet> petBattlePosition { get; private set; } = new Dictionary<Vector2, Pet>();

	/// <summary>
	/// The grid is built here rather than in Init, so petBattlePosition already holds its cells
	/// before any player exists.
	/// </summary>
	public PlayerManager() {
		InitPetBattlePosition();
	}
	/// <summary>
	/// Sets player and its model first, because the skill controller properties below read
	/// player.model and cast it to PlayerModel.
	/// </summary>
	public void Init(Player p) {
		player = p;
		player.SetModel(new PlayerModel());
		player.onDead.AddListener(PlayerDeadHandle);
		player.onLevelChange.AddListener(PlayerLevelUpHandle);
		player.onExpChange.AddListener(() => {
			onExpChange.Invoke();
		});
		player.mainBody.onHp.AddListener(PlayerHpHandle);
		player.mpController.onMp.AddListener(PlayerMpHandle);
		// This listener is registered before player.Init() is called, so it is already attached
		// when the player raises onInit; it creates the equipment lists and hooks card events.
		player.onInit.AddListener(() => {
			InitEquip();
			InitRune();
			player.cardController.onAdd.AddListener((c) => {
				AddCard(c);
			});
			player.cardController.onRemove.AddListener((c) => {
				onRemoveCard.Invoke(c);
			});
			CardManager.InitPlayerCard();
		});
		player.Init();
		player.equipController.onDress.AddListener((Equip value) => {
			onDressEquip.Invoke(value);
		});
		player.equipController.onUnDress.AddListener((value) => {
			onUnDressEquip.Invoke(value);
		});
		// Besides relaying the update, a change in the main skill controller makes the equipment
		// controller refresh.
		player.skillController.onUpdate.AddListener((skill) => {
			onUpdateSkill.Invoke(skill);
			equipController.UpdateEquip();
		});
		player.skillAbilityController.onUpdate.AddListener((skill) => {
			onUpdateAbilitySkill.Invoke(skill);
		});
		player.skillCardController.onUpdate.AddListener((skill) => {
			onUpdateCardSkill.Invoke(skill);
		});
		player.skillArtifactController.onUpdate.AddListener((skill) => {
			onUpdateArtifactSkill.Invoke(skill);
		});
		player.skillEyeController.onUpdate.AddListener((skill) => {
			onUpdateEyeSkill.Invoke(skill);
		});
		player.skillTalentController.onUpdate.AddListener((skill) => {
			onUpdateTalentSkill.Invoke(skill);
		});
		player.deviceRole.onLevelChange.AddListener(() => {
			onDeviceLevelChange.Invoke();
		});

		MonoSingleton<MissionManager>.Instance.onSceneStart.AddListener(ShowPet);
		// At scene end movement is turned off, every pet is revived, and the pet container is
		// hidden.
		MonoSingleton<MissionManager>.Instance.onSceneOver.AddListener(() => {
			player.playerMoveController.enabled = false;
			PetAllReborn();
			HidePet();
		});
		// A new phase clears gold, artifact and eye skills, both synthesis lists and sends every
		// pet off the grid.
		MonoSingleton<MissionManager>.Instance.onPhaseNew.AddListener((value) => {
			ClearPlayer();
			ClearTodoSkill();
			ClearPoolSkill();
		});
		// The player and pet container start hidden until Fight(true) is called.
		Fight(false);
	}
	/// <summary>
	/// PetAllRest moves every pet off the grid, then gold goes to zero, artifact and eye skills are
	/// cleared and Rest restores MP, HP and the device role.
	/// </summary>
	public void ClearPlayer() {
		PetAllRest();
		ClearGold();
		PlayerSkillClear();
		Rest();
	}
	//启用动作
	public bool enabled {
		set {
			foreach (var p in petList) {
				p.skillController.enabled = value;
				if (p.attackController != null) {
					p.attackController.enabledAttack = value;
				}
			}
			player.skillController.enabled = value;
			player.skillCardController.enabled = value;
			player.skillArtifactController.enabled = value;
			player.skillEquipController.enabled = value;
			player.skillAbilityController.enabled = value;
			player.skillTestController.enabled = value;
			player.skillEyeController.enabled = value;
			player.attackController.enabledAttack = value;
			player.attackController.autoAttack = value;
		}
	}

	public void PostwarRecover(RestData data) {
	}
	//重置
	public void Rest() {
		// MP is set to its maximum, HP to hpMax multiplied by 1.0, and the device role goes back
		// to level 1 with no experience.
		player.mpController.mp = player.mpController.mpMax;
		player.mainBody.SetHP(player.mainBody.hpMax.Multiply(1.0f));
		player.deviceRole.exp = 0;
		player.deviceRole.level = 1;
	}
	//恢复
	public void RestRecover(RestData data) {
		// petMp and mp are fractions of each maximum that get added. Example: mpMax 200 and
		// data.mp 0.25 add 50 MP.
		foreach (var p in petList) {
			p.mpController.mp += p.mpMax * data.petMp;
		}
		player.mpController.mp += ((float)player.mpMax) * data.mp;
	}
	//MP
	public void AddMP(float mp) {
		player.mpController.mp += mp;
	}
	/// <summary>
	/// 升级
	/// </summary>
	public void PlayerUpgrade() {
		// Costs gold equal to the experience still needed, then grants that experience; when gold
		// is short SubGold raises onGoldShortage and nothing is granted.
		if (SubGold(player.needExp)) {
			AddExp(player.needExp);
		}
	}
	//战斗
	public void Fight(bool value) {
		// Shows or hides both the player object and the scene's pet container together with the
		// fight state.
		player.Fight(value);
		player.gameObject.SetActive(value);
		MonoSingleton<SceneManager>.Instance.petBox.gameObject.SetActive(value);
	}

	/// <summary>
	/// 设置当前玩家配置ID
	/// </summary>
	/// <param name="id"></param>
	public void SetFormationData(string id) {
		currentFormationDataId = id;
	}

	#region Gold 
	/// <summary>
	/// Backed by BigInteger so large amounts do not overflow; callers change it only through
	/// AddGold, SubGold and ClearGold so that onGoldChange fires.
	/// </summary>
	BigInteger m_Gold = 0;
	public BigInteger gold {
		get {
			return m_Gold;
		}
	}

	public void AddGold(BigInteger value) {
		// A negative value can lower gold, but never below zero. Example: 5 plus -8 gives -3,
		// clamped to 0.
		m_Gold += value;
		if (m_Gold < 0) {
			m_Gold = 0;
		}
		onGoldChange.Invoke();
	}

	public bool SubGold(BigInteger value) {
		// Refuses the whole amount instead of paying part of it: with 10 gold, SubGold(15) raises
		// onGoldShortage, returns false and leaves gold at 10.
		if (m_Gold < value) {
			onGoldShortage.Invoke();
			return false;
		}
		m_Gold -= value;
		if (m_Gold < 0) {
			m_Gold = 0;
		}
		onGoldChange.Invoke();
		return true;
	}
	public void ClearGold() {
		m_Gold = 0;
		onGoldChange.Invoke();
	}
	#endregion
	#region 技能合成
	/// <summary>
	/// 更新合成技能池
	/// </summary>
	public void UpdatePoolSkill() {
		// Rebroadcasts the current pool code without changing the list.
		onUpdatePoolSkill.Invoke(GetPoolSkillCode);
	}
	/// <summary>
	/// 删除合成池中技能
	/// </summary>
	/// <param name="skill"></param>
	public void RemovePoolSkill(Skill skill) {
		// Only the first matching entry is removed, and the method returns right after Remove
		// because continuing a foreach over a changed List throws.
		foreach (var s in poolSkills) {
			if (skill == s) {
				poolSkills.Remove(skill);
				onUpdatePoolSkill.Invoke(GetPoolSkillCode);
				return;
			}
		}
	}
	/// <summary>
	/// 技能池代码
	/// </summary>
	public string GetPoolSkillCode {
		// Each skill is written as id, comma, level, semicolon. Example: skills 101 at level 3 and
		// 205 at level 1 give "101,3;205,1;".
		get {
			string code = "";
			foreach (var s in poolSkills) {
				code += s.id + "," + s.level + ";";
			}
			return code;
		}
	}
	/// <summary>
	/// 技能代码
	/// </summary>
	/// <param name="list"></param>
	/// <returns></returns>
	public string GetPoolSkillCodeByList(List<Skill> list) {
		// Same format as GetPoolSkillCode but for any list, so a selection can be serialized
		// without storing it.
		string code = "";
		foreach (var s in list) {
			code += s.id + "," + s.level + ";";
		}
		return code;
	}
	/// <summary>
	/// 添加技能，逗号分割 
	/// </summary>
	/// <param name="n"></param>
	public void AddPoolSkill(string code) {
		// Loading replaces the list, so parsing a code resets the pool rather than adding to it.
		poolSkills = new List<Skill>();
		foreach (string n in code.Split(';')) {
			// Empty segments, such as the one after the trailing semicolon, and segments without a
			// comma are skipped.
			if (string.IsNullOrEmpty(n) || !n.Contains(",")) {
				continue;
			}
			string[] strs = n.Split(',');
			if (!string.IsNullOrEmpty(strs[0])) {
				// The level is read with int.Parse, which throws on a segment such as "101,x"; an
				// empty id skips the entry.
				var skill = SkillManager.GetSkill(strs[0], int.Parse(strs[1]));
				poolSkills.Add(skill);
			}
		}
		onUpdatePoolSkill.Invoke(GetPoolSkillCode);
	}
	/// <summary>
	/// 添加技能
	/// </summary>
	/// <param name="value"></param>
	public void AddPoolSkill(List<Skill> list) {
		// Unlike the string overload, this appends to the current contents.
		poolSkills.AddRange(list);
		onUpdatePoolSkill.Invoke(GetPoolSkillCode);
	}
	/// <summary>
	/// 清理合成技能池
	/// </summary>
	public void ClearPoolSkill() {
		// A new list object is created, so any reference taken earlier from poolSkills keeps the
		// old entries.
		poolSkills = new List<Skill>();
		onUpdatePoolSkill.Invoke(GetPoolSkillCode);
	}

	/// <summary>
	/// 删除待合成列表中技能
	/// </summary>
	/// <param name="skill"></param>
	public void RemoveTodoSkill(Skill skill) {
		// Same single-removal rule as RemovePoolSkill: one matching entry at most, with an early
		// return so the foreach never continues over a changed list.
		foreach (var s in todoSkills) {
			if (skill == s) {
				todoSkills.Remove(skill);
				onUpdateTodoSkill.Invoke(GetTodoSkillCode);
				return;
			}
		}
	}
	/// <summary>
	/// 技能池代码
	/// </summary>
	public string GetTodoSkillCode {
		get {
			string code = "";
			foreach (var s in todoSkills) {
				code += s.id + "," + s.level + ";";
			}
			return code;
		}
	}
	/// <summary>
	/// 技能代码
	/// </summary>
	/// <param name="list"></param>
	/// <returns></returns>
	public string GetTodoSkillCodeByList(List<Skill> list) {
		string code = "";
		foreach (var s in list) {
			code += s.id + "," + s.level + ";";
		}
		return code;
	}
	/// <summary>
	/// 添加技能，逗号分割 
	/// </summary>
	/// <param name="n"></param>
	public void AddTodoSkill(string code) {
		// Mirrors AddPoolSkill(string): the pending list is replaced, empty or comma-less segments
		// are skipped and a non-numeric level throws.
		todoSkills = new List<Skill>();
		foreach (string n in code.Split(';')) {
			if (string.IsNullOrEmpty(n) || !n.Contains(",")) {
				continue;
			}
			string[] strs = n.Split(',');
			if (!string.IsNullOrEmpty(strs[0])) {
				var skill = SkillManager.GetSkill(strs[0], int.Parse(strs[1]));
				todoSkills.Add(skill);
			}
		}
		onUpdateTodoSkill.Invoke(GetTodoSkillCode);
	}
	/// <summary>
	/// 添加技能
	/// </summary>
	/// <param name="value"></param>
	public void AddTodoSkill(List<Skill> list) {
		// Appends without resetting, as the list overload for the pool does.
		todoSkills.AddRange(list);
		onUpdateTodoSkill.Invoke(GetTodoSkillCode);
	}
	/// <summary>
	/// 清理合成技能池
	/// </summary>
	public void ClearTodoSkill() {
		todoSkills = new List<Skill>();
		onUpdateTodoSkill.Invoke(GetTodoSkillCode);
	}
	/// <summary>
	/// 合成技能
	/// </summary>
	public void SynthesisSkill(List<Skill> list) {
		// A list that matches no formula raises the failure event with null and leaves the input
		// skills in place.
		var formula = SkillManager.GetSkillFormula(list);
		if (formula == null) {
			onSynthesisSkillFail.Invoke(null);
			return;
		}
		// The result skill gets the total provideExp of all inputs, and each input is removed from
		// the card skill controller before the result is added to it.
		BigInteger exp = 0;
		foreach (var s in list) {
			exp += s.provideExp;
			skillCardController.RemoveSkill(s);
		}
		formula.skill.AddExp(exp);
		skillCardController.AddSkill(formula.skill);
		onSynthesisSkillComplete.Invoke(formula);
	}
	#endregion
	#region Card
	/// <summary>
	/// 添加符咒
	/// </summary>
	/// <param name="card"></param>
	public void AddCard(Card card) {
		onAddCard.Invoke(card);
	}
	#endregion

	#region Skill
	public Hero hero;
	/// <summary>
	/// 执法者选择
	/// </summary>
	/// <param name="value"></param>
	public void SelectPlayerSkill(string value) {
		// Switches to the hero with this id: the talent controller loads the hero's skill code and
		// the player's level and experience are copied from the hero.
		hero = Singleton<HeroManager>.Instance.GetHero(value);
		player.heroID = value;
		skillTalentController.Code = hero.skillCode;
		player.level = hero.level;
		// An empty or null exp string counts as 0; any other text goes through BigInteger.Parse
		// and throws if it is not a number.
		player.exp = hero.exp == "" || hero.exp == null ? 0 : BigInteger.Parse(hero.exp);
		onInitPlayer.Invoke();
	}
	//玩家等级变动
	private void PlayerLevelUpHandle() {
		// Skill use is turned back on only while a mission is running; the level event is raised
		// either way.
		if (MonoSingleton<MissionManager>.Instance.currentMission != null) {
			skillController.enabled = true;
			skillController.enabledSkill = true;
		}
		onLevelChange.Invoke();
	}
	private void AddPlayerSkill(string id, int unlock) {
		// A skill is added at level 1 only if the main controller does not already hold one with
		// that id, and its unlock level is set on creation.
		var skill = skillController.GetSkillById(id);
		if (skill == null) {
			skillController.AddSkill(id, 1).unlockLevel = unlock;
		}
	}
	private void UpdatePlayerSkillLock(string id) {
		// The skill must already be in the main controller or the next line throws. The check is
		// inclusive: level 5 with unlockLevel 5 unlocks.
		var skill = skillController.GetSkillById(id);
		if (player.level >= skill.unlockLevel) {
			skill.isLock = false;
		}
		else {
			skill.isLock = true;
		}
	}
	public void UpdatePlayerSkill() {
		// Needs hero set by SelectPlayerSkill and at least four entries in hero.skillId.
		UpdatePlayerSkillLock(hero.skillId[0]);
		UpdatePlayerSkillLock(hero.skillId[1]);
		UpdatePlayerSkillLock(hero.skillId[2]);
		UpdatePlayerSkillLock(hero.skillId[3]);
	}
	/// <summary>
	/// 清理技能
	/// </summary>
	public void PlayerSkillClear() {
		// Only artifact and eye skills are cleared here; main, card, ability and talent skills are
		// kept.
		skillArtifactController.Clear();
		skillEyeController.Clear();
	}
	public void ResetTalent() {
		skillTalentController.Clear();
		onTalentChange.Invoke();
	}
	#endregion
	//角色死亡
	private void PlayerDeadHandle(GameProp role) {
		onDead.Invoke();
		// Besides relaying the death event, the postwar panel is closed.
		MonoSingleton<UIManager>.Instance.ClosePanel(MonoSingleton<UIManager>.Instance.postwarPanel);
	}
	//角色血量改变
	private void PlayerHpHandle(Body body) {
		onHpChange.Invoke();
	}
	//角色能量改变
	private void PlayerMpHandle() {
		onMpChange.Invoke();
	}
	#region Exp
	public void AddExp(BigInteger value) {
		player.AddExp(value);
	}

	#endregion


	#region DimensionalStrength


	public int GetDeviceRoleLevelupGold() {

		// The cast applies to needExp before the division, so the cost is a quarter of the needed
		// experience rounded down, with a minimum of 1. Example: needExp 10 gives 2, needExp 3
		// gives 0 and is raised to 1.
		int need = (int)player.deviceRole.needExp / 4;

		if (need <= 0) {
			need = 1;
		}
		return need;
	}
	public bool AddDeviceRoleLevel() {

		// The cost is checked before SubGold, so a short balance returns false here without
		// raising onGoldShortage.
		if(gold < GetDeviceRoleLevelupGold()) {

			return false;
		}

		SubGold(GetDeviceRoleLevelupGold());
		// One purchase grants exactly the experience still needed for the next level.
		player.deviceRole.AddExp(player.deviceRole.needExp);
		return true;
	}

	#endregion

	/// <summary>
	/// 宝石总数
	/// </summary>
	public BigInteger gemstoneCount = 0;

	public int attributeSkill1;
	public int attributeSkill2;
	public int attributeSkill3;
	public int attributeSkill4;
	public int attributeSkill5;
	public int attributeSkill6;
	public void AddGemstone(BigInteger value) {
		gemstoneCount += value;
		onGemstoneCountChange.Invoke();
	}


	#region Skill


	/// <summary>
	/// All skill controller properties read player.model, so they work only after Init; the other
	/// six cast it to PlayerModel and would fail on any other model.
	/// </summary>
	public SkillController skillController {
		get {
			return player.model.skillController;
		}
	}
	public SkillController skillEquipController {
		get {
			return (player.model as PlayerModel).skillEquipController;
		}
	}
	public SkillController skillCardController {
		get {
			return (player.model as PlayerModel).skillCardController;
		}
	}
	public SkillController skillArtifactController {
		get {
			return (player.model as PlayerModel).skillArtifactController;
		}
	}
	public SkillController skillAbilityController {
		get {
			return (player.model as PlayerModel).skillAbilityController;
		}
	}
	public SkillController skillEyeController {
		get {
			return (player.model as PlayerModel).skillEyeController;
		}
	}
	public SkillController skillTalentController {
		get {
			return (player.model as PlayerModel).skillTalentController;
		}
	}
	public void AddSkillForTalent(Talent talent) {
		// Only talents in the Can state change anything.
		if (TalentManager.TalentState(talent.id) != TalentCondition.Can) {
			return;
		}
		var skill = talent.skill;
		// The first purchase adds the talent's skill at level 1; later ones raise it by one level
		// while levelOriginal is below maxLevel, and onTalentChange fires even when the talent is
		// already at its cap.
		if (skill == null) {
			skillTalentController.AddSkill(talent.id, 1, -1);
		}
		else if (skill != null && skill.levelOriginal < talent.maxLevel) {
			skillTalentController.AddSkillLevel(skill.id, 1);
		}
		onTalentChange.Invoke();
	}
	public Skill GetSkill(string value) {
		// Controllers are searched in a fixed order (main, equipment, card, artifact, ability,
		// eye, talent) and the first match wins, so an id present in two controllers resolves to
		// the earlier one.
		var skill = skillController.GetSkillById(value);
		if (skill == null) {
			skill = skillEquipController.GetSkillById(value);
		}
		if (skill == null) {
			skill = skillCardController.GetSkillById(value);
		}
		if (skill == null) {
			skill = skillArtifactController.GetSkillById(value);
		}
		if (skill == null) {
			skill = skillAbilityController.GetSkillById(value);
		}
		if (skill == null) {
			skill = skillEyeController.GetSkillById(value);
		}
		if (skill == null) {
			skill = skillTalentController.GetSkillById(value);
		}
		return skill;
	}
	public void UseSkill(Skill skill) {
		skill.Use();

	}
	//获取主动技能

	public List<Skill> activeSkillList {
		get {
			return skillController.activeSkillList;
		}
	}
	//获取卡牌技能

	public List<Skill> activeCardSkillList {
		get {
			return skillCardController.activeSkillList;
		}
	}

	#endregion

	#region Pet
	public string petIndex {
		get {
			// Ids joined with a trailing comma, for example "a,b,".
			string str = "";
			foreach (var pet in petList) {
				str += pet.id + ",";
			}
			return str;
		}
	}
	/// <summary>
	/// 宠物列表排序
	/// </summary>
	public void UpdatePetOrder() {
		// modelId is compared as a number, so "3" sorts before "12"; a modelId that is not an
		// integer makes int.Parse throw.
		petList.Sort((Pet p, Pet p1) => {
			return int.Parse(p.modelId).CompareTo(int.Parse(p1.modelId));
		});
	}

	public int GetFightPetCount() {
		int count = 0;
		foreach (var pet in petList) {
			if (pet.isFight) {
				count++;
			}
		}
		return count;
	}
	public bool CanFightPet() {
		// True while the number of pets marked isFight is below the player's battlePetCount.
		return GetFightPetCount() < player.property.battlePetCount.value;
	}
	/// <summary>
	/// 已出战宠物
	/// </summary>
	public void UpdateBattlePet() {
		// Both lists are rebuilt as new objects, so references taken earlier keep the old
		// contents; allyList is the fighting pets in petList order, followed by the player.
		battlePetList = new List<Pet>();
		allyList = new List<Role>();
		foreach (var pet in petList) {
			if (pet.isFight) {
				battlePetList.Add(pet);
				allyList.Add(pet);
			}
		}
		allyList.Add(player);

	}
	//锁定宠物
	public void PetLock(Pet pet, bool value) {
		pet.isLock = value;
		onPetLock.Invoke(new Pet[] { pet });
	}
	//展示宠物
	public void ShowPet() {
		MonoSingleton<SceneManager>.Instance.petBox.gameObject.SetActive(true);
	}
	//隐藏宠物
	public void HidePet() {
		MonoSingleton<SceneManager>.Instance.petBox.gameObject.SetActive(false);
	}
	/// <summary>
	/// 宠物重生
	/// </summary>
	/// <param name="pet"></param>
	public void PetReborn(Pet pet) {
		pet.Reborn();
	}
	/// <summary>
	/// 宠物全部重生
	/// </summary>
	public void PetAllReborn() {
		foreach (var pet in petList) {
			PetReborn(pet);
		}
	}

	/// <summary>
	/// 宠物休息
	/// </summary>
	/// <param name="pet"></param>
	public void PetRest(Pet pet) {
		// Vector2.zero is not a grid cell, so SetPetPostion frees the pet's cell and leaves it off
		// the grid.
		SetPetPostion(pet, Vector2.zero);
	}
	/// <summary>
	/// 宠物全部休息
	/// </summary>
	public void PetAllRest() {
		foreach (var pet in petList) {
			PetRest(pet);
		}
	}
	/// <summary>
	/// 添加宠物
	/// </summary>
	/// <param name="pet"></param>
	public Pet AddPet(string id, int level = 1) {
		// Gets a fresh unique id from NumberUtils and random skills, so two pets made from the
		// same id stay distinct.
		var pet = RoleFactory.GetPet(id, level);
		pet.id = NumberUtils.GetGuid();
		(pet.model as PetModel).RandomSkill();
		AddPet(new Pet[] { pet });
		return pet;
	}
	/// <summary>
	/// 添加宠物
	/// </summary>
	/// <param name="pet"></param>
	public void AddPet(Pet[] pets) {
		foreach (var pet in pets) {
			// The list is re-sorted after every insert, and onAddPet fires once with the whole
			// batch.
			petList.Add(pet);
			UpdatePetOrder();
		}
		onAddPet.Invoke(pets);
	}
	/// <summary>
	/// 添加宠物
	/// </summary>
	/// <param name="pet"></param>
	public Pet AddPet(PetVO vo) {
		// Rebuilds a pet from saved data: id, lock flag, grid cell, skills, level and experience.
		var pet = RoleFactory.GetPet(vo.petId, 1);
		pet.id = vo.id;
		pet.isLock =(vo.isLock == 1);
		// The position is set before the pet is added to petList, so at this point
		// GetFightPetCount does not count it and the UpdateBattlePet run inside SetPetPostion
		// leaves it out of battlePetList.
		SetPetPostion(pet, vo.position);
		// With no saved skill string, random skills are rolled; otherwise each non-empty
		// semicolon-separated part becomes one RoleSkillData.
		if (string.IsNullOrEmpty(vo.skill)) {
			(pet.model as PetModel).RandomSkill();
		}
		else {
			(pet.model as PetModel).skillList = new List<RoleSkillData>();
			foreach (var str in vo.skill.Split(';')) {
				if (str == "") {
					continue;
				}
				(pet.model as PetModel).skillList.Add(new RoleSkillData(str));
			}
		}
		(pet.model as PetModel).UpdateLevel();
		pet.level = vo.level;
		// vo.exp must be numeric text; BigInteger.Parse throws on empty or non-numeric values.
		pet.AddExp(BigInteger.Parse(vo.exp));
		AddPet(new Pet[] { pet });
		return pet;
	}
	public void RemovePet(Pet[] pets) {
		foreach (var pet in pets) {
			// The pet's GameObject is destroyed, it leaves petList, and its grid cell is emptied
			// when its position is one of the grid cells.
			GameObject.Destroy(pet.gameObject);
			petList.Remove(pet);
			UpdatePetOrder();
			if (petBattlePosition.ContainsKey(pet.battlePosition)) {
				petBattlePosition[pet.battlePosition] = null;
			}
		}
		// Battle lists are rebuilt once after the whole batch has been removed.
		UpdateBattlePet();
		onRemovePet.Invoke(pets);
	}
	public void PetAddExp(BigInteger value) {
		// Only pets in battlePetList gain experience, so resting pets get nothing.
		foreach (var p in battlePetList) {
			p.AddExp(value);
		}
		onPetExpChange.Invoke(battlePetList.ToArray());
	}

	private int m_StuffPet1;
	public int stuffPet1 {
		get {
			return m_StuffPet1;
		}
		// Every assignment raises onPetStuffChange, including each += made in DecomposePet.
		set {
			m_StuffPet1 = value;
			onPetStuffChange.Invoke();
		}
	}
	/// <summary>
	/// 分解宠物
	/// </summary>
	/// <param name="pets"></param>
	public void DecomposePet(Pet[] pets) {
		foreach (var pet in pets) {
			// Material from every pet is added before the pets are removed, so
			// PetManager.GetPetStuff still sees them intact.
			stuffPet1 += PetManager.GetPetStuff(pet);
		}
		RemovePet(pets);
		onDecomposePet.Invoke(pets);
	}
	public List<Pet> GetPetList(int grade, bool nofight) {
		List<Pet> temp = new List<Pet>();
		for (int i = 0; i < petList.Count; i++) {
			Pet pet = petList[i];
			// Returns pets of exactly this grade; with nofight true, pets marked isFight are left
			// out.
			if (pet.grade == grade) {
				if (nofight) {
					if (!pet.isFight) {
						temp.Add(pet);
					}
				}
				else {
					temp.Add(pet);
				}
			}
		}
		return temp;
	}
	public void SynthesisPet(Pet[] pets) {
		// Works only on exactly Constant.synthesisPetCount pets; any other count returns without a
		// change.
		if (pets.Length != Constant.synthesisPetCount) {
			return;
		}
		// The target grade is one above the first pet's grade, capped at 5. Example: grade 2
		// inputs give grade 3, grade 5 inputs stay 5.
		int grade = pets[0].grade;
		grade++;
		if (grade > 5) {
			grade = 5;
		}
		var list = PetManager.GetPetList(grade);
		var temp = new List<string>();
		foreach (var value in list) {
			if (Singleton<AccountManager>.Instance.HasUnlockPet(value)) {
				temp.Add(value);
			}
		}
		// The new pet is picked from the unlocked subset collected in temp. An empty list throws
		// here.
		var newPet = RoleFactory.GetPet(temp[UnityEngine.Random.Range(0, temp.Count)], 1);
		Pet[] newPets = new Pet[1];
		newPets[0] = newPet;
		// onSynthesisPet fires before the new pet receives experience and before it joins petList.
		onSynthesisPet.Invoke(newPets);
		// The new pet gets the total provideExp of the inputs, is added, and only then are the
		// inputs removed and destroyed.
		BigInteger value1 = 0;
		foreach (var p in pets) {
			value1 += p.provideExp;
		}
		newPet.AddExp(value1);
		AddPet(newPets);
		RemovePet(pets);
	}
	private void InitPetBattlePosition() {
		//一行
		for (int x = 1; x <= 5; x++) {
			for (int y = 1; y <= 3; y++) {
				petBattlePosition.Add(new Vector2(x, y), null);
			}
		}
	}
	/// <summary>
	/// 设置位置
	/// </summary>
	/// <param name="pet">需要更换位置的pet</param>
	/// <param name="point">最终位置</param>
	public void SetPetPostion(Pet pet, Vector2 point) {
		// list collects the moved pet plus any pet it displaces, and is sent with
		// onPetPositionChange.
		List<Pet> list = new List<Pet>();
		list.Add(pet);
		if (pet == null) {
			return;
		}
		// The pet's current cell is freed before the target is examined.
		if (petBattlePosition.ContainsKey(pet.battlePosition)) {
			petBattlePosition[pet.battlePosition] = null;
		}
		// A target outside the grid takes the pet off it, and the grid-full check is not made.
		if (!petBattlePosition.ContainsKey(point)) {
			pet.SetBattlePosition(Vector2.zero);
		}
		else {
			// An occupied target swaps: the occupant takes the moving pet's old position, and the
			// old cell's entry is updated when that position is a grid cell. Example: A at (1,1),
			// B at (2,2); moving A to (2,2) puts B at (1,1).
			if (petBattlePosition[point] != null) {
				list.Add(petBattlePosition[point]);
				petBattlePosition[point].SetBattlePosition(pet.battlePosition);

				if (petBattlePosition.ContainsKey(pet.battlePosition)) {
					petBattlePosition[pet.battlePosition] = petBattlePosition[point];
				}
			}
			// A pet already on the grid may always move or swap; a pet coming from off the grid is
			// refused with onPetFull once the fighting count reaches battlePetCount. Example:
			// limit 3, three fighting pets, a resting pet dropped on (2,1) is refused.
			if (GetFightPetCount() >= player.property.battlePetCount.value) {
				if (!petBattlePosition.ContainsKey(pet.battlePosition)) {
					onPetFull.Invoke();
					return;
				}
			}
			petBattlePosition[point] = pet;
			pet.SetBattlePosition(point);
			onPetFight.Invoke(new Pet[] { pet });
		}
		UpdateBattlePet();
		onPetPositionChange.Invoke(list.ToArray());
	}
	#endregion
	#region 抽宠物

	/// <summary>
	/// Egg counters per type; each change raises its own event.
	/// </summary>
	public int egg1 { get; private set; } = 0;
	public int egg2 { get; private set; } = 0;
	public int egg3 { get; private set; } = 0;
	public int egg4 { get; private set; } = 0;

	public void AddEgg(int value, int count) {
		// Only types 1 to 4 are used; any other value changes nothing and raises no event.
		if (value == 1) {
			egg1 += count;
			onEgg1Change.Invoke();
		}
		if (value == 2) {
			egg2 += count;
			onEgg2Change.Invoke();
		}
		if (value == 3) {
			egg3 += count;
			onEgg3Change.Invoke();
		}
		if (value == 4) {
			egg4 += count;
			onEgg4Change.Invoke();
		}
	}

	/// <summary>
	/// Lowers the chosen type's counter by one when it is above zero.
	/// </summary>
	public Pet OpenEgg(int value) {
		Pet pet = null;
		if (value == 1 && egg1 > 0) {
			egg1--;
		}
		if (value == 2 && egg2 > 0) {
			egg2--;
		}
		if (value == 3 && egg3 > 0) {
			egg3--;
		}
		if (value == 4 && egg4 > 0) {
			egg4--;
		}
		if (pet) {
			AddPet(new Pet[] { pet });
		}
		return pet;
	}

	#endregion


	#region Equip

	public int stuffEquip1 = 123;
	public int stuffEquip2 = 123;
	public int stuffEquip3 = 123;
	public int stuffEquip4 = 123;

	/// <summary>
	/// Owned equipment grouped by slot number; these lists are null until InitEquip runs from the
	/// player's onInit listener.
	/// </summary>
	public List<Equip> parts1List;
	public List<Equip> parts2List;
	public List<Equip> parts3List;
	public List<Equip> parts4List;
	public List<Equip> parts5List;
	public List<Equip> equipList {
		get {
			// Union merges the five lists and drops repeated items; it throws while any list is
			// still null.
			return parts1List.Union(parts2List).Union(parts3List).Union(parts4List).Union(parts5List).ToList();
		}
	}
	public string equipIndex {
		get {
			string str = "";
			foreach (var equip in equipList) {
				// Ids joined with a trailing comma, in the order slot 1 to slot 5.
				str += equip.id + ",";
			}
			return str;
		}
	}
	public Equip GetEquip(string id) {
		// Linear search across all slots; returns null when no item has this id.
		foreach (var equip in equipList) {
			if (equip.id == id) {
				return equip;
			}
		}

		return null;
	}

	public string equipCode {
		get
		{
			string str = "";

			return str;
		}
	}

	/// <summary>
	/// 装备控制器
	/// </summary>
	public EquipController equipController {
		get {
			// GetComponent is called on every access rather than cached.
			return player.GetComponent<EquipController>();
		}
	}
	private void InitEquip() {
		parts1List = new List<Equip>();
		parts2List = new List<Equip>();
		parts3List = new List<Equip>();
		parts4List = new List<Equip>();
		parts5List = new List<Equip>();
	}
	public void AddEquip(Equip e, bool autoEquip = true) {
		// role is set even when parts is outside 1 to 5, in which case the item is stored in no
		// list and no event fires.
		e.role = player;
		switch (e.parts) {
			case 1:
				parts1List.Add(e);
				onAddEquip.Invoke(e);
				// With autoEquip, a new item is worn at once only when its slot is empty; it never
				// replaces a worn item.
				if (equipController.parts1 == null & autoEquip) {

					DressEquip(e);
				}
				break;
			case 2:
				parts2List.Add(e);
				onAddEquip.Invoke(e);
				if (equipController.parts2 == null & autoEquip) {

					DressEquip(e);
				}
				break;
			case 3:
				parts3List.Add(e);
				onAddEquip.Invoke(e);
				if (equipController.parts3 == null & autoEquip) {

					DressEquip(e);
				}
				break;
			case 4:
				parts4List.Add(e);
				onAddEquip.Invoke(e);
				if (equipController.parts4 == null & autoEquip) {

					DressEquip(e);
				}
				break;
			case 5:
				parts5List.Add(e);
				onAddEquip.Invoke(e);
				if (equipController.parts5 == null & autoEquip) {

					DressEquip(e);
				}
				break;
		}
	}
	/// <summary>
	/// 穿装备
	/// </summary>
	/// <param name="equip"></param>
	public void DressEquip(Equip equip) {
		equipController.DressEquip(equip);
	}
	public void RemoveEquip(Equip e) {
		// Null is ignored, which lets ClearEquip pass slots that are empty.
		if (e == null) {
			return;
		}
		e.role = player;
		switch (e.parts) {
			case 1:
				parts1List.Remove(e);
				// The item is taken off only if it is the one currently worn in its slot.
				if (equipController.parts1 == e) {
					equipController.UnloadEquip(e.parts);
				}
				break;
			case 2:
				parts2List.Remove(e);
				if (equipController.parts2 == e) {
					equipController.UnloadEquip(e.parts);
				}
				break;
			case 4:
				parts4List.Remove(e);
				if (equipController.parts4 == e) {
					equipController.UnloadEquip(e.parts);
				}
				break;
			case 5:
				parts5List.Remove(e);
				if (equipController.parts5 == e) {
					equipController.UnloadEquip(e.parts);
				}
				break;
			case 3:
				parts3List.Remove(e);
				if (equipController.parts3 == e) {
					equipController.UnloadEquip(e.parts);
				}
				break;
		}
		// onRemoveEquip fires for any non-null item, even one whose parts value matched no case.
		onRemoveEquip.Invoke(new Equip[] { e });
	}
	/// <summary>
	/// 查处全部装备
	/// </summary>
	public void ClearEquip() {
		// Lists are replaced before the worn items are removed, so RemoveEquip finds nothing in
		// the lists and only unloads slots 1 to 5.
		parts1List = new List<Equip>();
		parts2List = new List<Equip>();
		parts3List = new List<Equip>();
		parts4List = new List<Equip>();
		parts5List = new List<Equip>();
		RemoveEquip(equipController.parts1);
		RemoveEquip(equipController.parts2);
		RemoveEquip(equipController.parts3);
		RemoveEquip(equipController.parts4);
		RemoveEquip(equipController.parts5);
		onClearEquip.Invoke();
	}

	/// <summary>
	/// 出售装备
	/// </summary>
	/// <param name="equips"></param>
	public void SellEquip(Equip[] equips) {
		// Each item's gold is added before it is removed, so onGoldChange fires once per item.
		foreach (var Equip in equips) {
			AddGold(Equip.gold);
			RemoveEquip(Equip);

		}
		onSellEquip.Invoke(equips);
	}
	/// <summary>
	/// 升级装备
	/// </summary>
	/// <param name="equip"></param>
	public void UpgradeEquip(Equip equip) {

	}
	/// <summary>
	/// 分解装备
	/// </summary>
	/// <param name="equips"></param>
	public void DecomposeEquip(Equip[] equips) {
		foreach (var equip in equips) {
			// Material from each item is added to the four totals before the item is removed;
			// these counters raise no event.
			StuffData data = EquipUtils.GetEquipStuff(equip);
			stuffEquip1 += data.stuff1;
			stuffEquip2 += data.stuff2;
			stuffEquip3 += data.stuff3;
			stuffEquip4 += data.stuff4;
			RemoveEquip(equip);
		}
		onDecomposeEquip.Invoke(equips);
	}

	//制作装备
	public Equip MakeEquipHandle(int grade, int parts) {
		// When materials or gold are insufficient, nothing is deducted and no item is made.
		if (HasEquipStuff(grade, parts)) {
			var data = EquipUtils.GetEquipNeedStuff(grade, parts);
			stuffEquip1 -= data.stuff1;
			stuffEquip2 -= data.stuff2;
			stuffEquip3 -= data.stuff3;
			stuffEquip4 -= data.stuff4;
			// HasEquipStuff has already checked gold, so SubGold is expected to succeed and its
			// result is not checked.
			SubGold(data.gold);
			return MakeEquip(grade, parts);
		}
		return null;
	}
	public Equip MakeEquip(int grade, int parts) {
		//获得装备初始配置
		Equip e = EquipUtils.MakeEquip(EquipUtils.MakeEquip(grade, parts, MonoSingleton<MissionManager>.Instance.missionProgress > player.level ? player.level : MonoSingleton<MissionManager>.Instance.missionProgress));
		// Added with autoEquip on, so the new item is worn if its slot is empty.
		AddEquip(e);

		return e;
	}



	public bool HasEquipStuff(int grade, int parts) {
		var data = EquipUtils.GetEquipNeedStuff(grade, parts);
		// All four materials and the gold must each cover the requirement; one shortfall returns
		// false.
		if (data.stuff1 <= stuffEquip1 && data.stuff2 <= stuffEquip2 && data.stuff3 <= stuffEquip3 && data.stuff4 <= stuffEquip4 && data.gold <= gold) {
			return true;
		}
		return false;
	}
	#endregion

	#region Rune
	/// <summary>
	/// 符文控制器
	/// </summary>
	public RuneController runeController {
		get {
			return player.GetComponent<RuneController>();
		}
	}
	private void InitRune() {
	}
	#endregion

	/// <summary>
	/// Concrete UnityEvent subclasses, one per payload type used by the events above.
	/// </summary>
	public class PlayerManagerEvent : UnityEvent { }
	public class PetManagerEvent : UnityEvent<Pet[]> { }
	public class PlayerSkillEvent : UnityEvent<string> { }
	public class PlayerComposeSkillEvent : UnityEvent<SkillFormula> { }
	public class PlayerEquipEvent : UnityEvent<Equip> { }
	public class PlayerDecomposeEquipEvent : UnityEvent<Equip[]> { }
	public class PlayerCardEvent : UnityEvent<Card> { }
}
