/*
 * Keeps the account's soul stone balance, its unlocked skills with their levels and its unlocked
 * pets, and raises a string UnityEvent when each of these changes. Mission clears add to the
 * balance through the soulStone setter. The cost formulas raise Constant base values to growth
 * powers.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class AccountManager : Singleton<AccountManager> {
	int m_soulStone;
	/// <summary>
	/// Each assignment fires onSoulStoneChange with the new total as text, even when the value did
	/// not change. This includes the += in SetSoulStoneByMission.
	/// </summary>
	public int soulStone {
		get {
			return m_soulStone;
		} set {
			m_soulStone = value;

			onSoulStoneChange.Invoke(m_soulStone.ToString());
		}
	}
	public class AccountManagerEvent : UnityEvent<string> { }
	public AccountManagerEvent onSoulStoneChange { get; set; } = new AccountManagerEvent();
	public AccountManagerEvent onUnlockSkill { get; set; } = new AccountManagerEvent();
	public AccountManagerEvent onUnlockPet { get; set; } = new AccountManagerEvent();
	//解锁的技能(可选)
	public Dictionary<string, int> unlockSkillList = new Dictionary<string, int>();
	//解锁的宠物(可选)
	public List<string> unlockPetList = new List<string>();
	//购买格子次数，逐渐增加价格
	public int buyLockCount = 0;

	//通关关卡获得魂石
	public void SetSoulStoneByMission(int value) {
		soulStone += GetSoulStoneByMission(value);
	}

	//通关关卡获得魂石公式
	public int GetSoulStoneByMission(int value) {
		if (value == 1) {
			return 0;
		} else {
			// Level 1 gives 0. Otherwise the reward is ceil(5 * 1.04^value) - 4 with the current
			// constants, so level 2 gives ceil(5.41) - 4 = 2 and level 10 gives ceil(7.40) - 4 =
			// 4.
			return (int)Mathf.Ceil(Constant.soulStoneBaseGold * Mathf.Pow(1 + Constant.soulStoneGrowGold, value)) - 4;
		}
	}

	//解锁每个属性天赋需要的金币
	public int abilityUnlockGold(string id) {
		return (int)Mathf.Ceil(Constant.abilityBaseGold * Mathf.Pow(1 + Constant.abilityGrowGold, Singleton<TreasureManager>.Instance.GetCountCurrent(Singleton<TreasureManager>.Instance.GetData(id))));
	}

	//添加解锁技能
	public void AddUnlockSkill(string id, int level = 1) {
		if (unlockSkillList.ContainsKey(id)) {
			Skill _data = SkillManager.GetSkill(id, 1);
			// An existing skill only rises while the new total stays within maxLevel; otherwise it
			// is left as it is, but onUnlockSkill still fires. A first unlock takes the given
			// level without this check.
			if (unlockSkillList[id] + level <= _data.maxLevel) {
				unlockSkillList[id] += level;
			}
		} else {
			unlockSkillList.Add(id, level);
		}
		onUnlockSkill.Invoke(id);
	}

	//是否拥有解锁技能
	public bool HasUnlockSkill(string id) {
		return unlockSkillList.ContainsKey(id);
	}

	public int GetUnlockSkillLevel(string id) {
		if (!unlockSkillList.ContainsKey(id)) {
			return 0;
		}
		return unlockSkillList[id];
	}

	//添加解锁宠物
	public void AddUnlockPet(string id) {
		foreach (string _id in unlockPetList) {
			if (_id == id) {
				return;
			}
		}
		unlockPetList.Add(id);
		onUnlockPet.Invoke(id);
	}

	//是否拥有解锁宠物
	public bool HasUnlockPet(string v) {
		foreach (string _v in unlockPetList) {
			if (_v == v) {
				return true;
			}
		}
		return false;
	}
}
