/*
 * Turns player and skill-card events into short on-screen alerts. The field initializers read both
 * singletons, so PlayerManager and its player must exist when this object is constructed.
 */
using UnityEngine;

public class AlertManager {
	PlayerManager pm = Singleton<PlayerManager>.Instance;
	MissionManager mm = MonoSingleton<MissionManager>.Instance;
	public AlertManager() {
		pm.onGoldShortage.AddListener(() => {
			Alert.Show("金币不足"); 
		});
		pm.onSellEquip.AddListener(es => {
			System.Numerics.BigInteger total = 0;
			foreach (Equip _e in es) {
				total += _e.gold;
			}
			Alert.Show("获得 " + total.Counting() + " 金币");
		});
		pm.player.skillCardController.onCooling.AddListener(skill => { Alert.Show("技能冷却中"); });
		pm.player.skillCardController.onNoMp.AddListener(skill => { Alert.Show("魔法值不够"); });
		pm.onPetFull.AddListener(() => { Alert.Show("出战宠物已满"); });
	}
}
