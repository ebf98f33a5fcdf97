/*
 * Drives a reward-video panel through static state. Open stores the callbacks and prepares the
 * panel, the ad script's events and the panel button decide which callback runs, and closing the
 * panel clears all of it. Init must run once before Open, because it registers those listeners.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class AdvertisementManager {
	public static string ResetTalent = "ResetTalent";
	public static UnityAction action;
	public static UnityAction skippedAction;
	public static UnityAction closeAction;
	public static bool isFinish;
	static bool isClose;

	public static void Init() {
		SceneManager.Instance.unityAdsScript.onFinish.AddListener((value) => {
			isFinish = true;
            UIManager.Instance.advertisementPanel.btnText.text = "领取奖励";
        });
        SceneManager.Instance.unityAdsScript.onSkipped.AddListener((value) => {
            skippedAction?.Invoke();
			isClose = false;
        });
        // The first press plays the ad. Once onFinish has set isFinish, a press pays the reward
        // and closes the panel.
        UIManager.Instance.advertisementPanel.button.onClick.AddListener(() => {
            if (isFinish) {
                action?.Invoke();
				isClose = false;
                UIManager.Instance.ClosePanel(UIManager.Instance.advertisementPanel);
            } else {
                SceneManager.Instance.AdvertisementShow("Open");
            }
        });
		// isClose stays true only when neither the reward nor a skip happened, so closeAction runs
		// only for a plain close.
		UIManager.Instance.advertisementPanel.onPanelClose.AddListener(() => {
			if (isClose) {
				closeAction?.Invoke();
			}
			SceneManager.Instance.unityAdsScript.placementId = "";
			action = null;
			skippedAction = null;
			closeAction = null;
		});
	}

	public static void Open(UnityAction action, string reward, UnityAction skippedAction = null, UnityAction closeAction = null) {
		isClose = true;
		AdvertisementManager.action = action;
		AdvertisementManager.skippedAction = skippedAction;
		AdvertisementManager.closeAction = closeAction;
		UIManager.Instance.OpenPanel("AdvertisementPanel", null);
		isFinish = false;
		SceneManager.Instance.unityAdsScript.placementId = "Open";
		UIManager.Instance.advertisementPanel.btnText.text = "观看视频";
		UIManager.Instance.advertisementPanel.rewardText.text = reward;
	}
}
