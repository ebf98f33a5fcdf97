/*
 * A top bar showing the version, gold, soul stones, mission floor and a material count. Each value
 * is written once in Start and again whenever its manager raises the matching event. Every handler
 * rereads the current value from its manager and never uses the event argument.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 顶部信息
/// </summary>
public class TopPanel : MonoBehaviour
{
    public Text versionText;
    
    /// <summary>
    /// 金币
    /// </summary>
    public Text goldText;
    
    /// <summary>
    /// 灵魂石
    /// </summary>
    public Text soulText;
    
    /// <summary>
    /// 材料
    /// </summary>
    public Text stuffText;
    
    /// <summary>
    /// 等级
    /// </summary>
    public Text levelText;

    private void Start()
    {
        versionText.text = GameManager.version;
        
        Singleton<PlayerManager>.Instance.onGoldChange.AddListener((() =>
        {
            // Gold is shown through Counting rather than its raw value.
            goldText.text =  Singleton<PlayerManager>.Instance.gold.Counting();
        }));
        goldText.text =  Singleton<PlayerManager>.Instance.gold.Counting();

        Singleton<AccountManager>.Instance.onSoulStoneChange.AddListener((v =>
        {
            // The event argument is ignored and the count is reread.
            soulText.text = Singleton<AccountManager>.Instance.soulStone.ToString();
        }));
        soulText.text = Singleton<AccountManager>.Instance.soulStone.ToString();
        
        MonoSingleton<MissionManager>.Instance.onMissionProgressChange.AddListener((() =>
        {
            // Rebuilds the label with the current floor from missionProgress.
            levelText.text = "当前层数：" + MonoSingleton<MissionManager>.Instance.missionProgress.ToString();
        }));
        levelText.text = "当前层数：" + MonoSingleton<MissionManager>.Instance.missionProgress.ToString();
        
        // The material count is refreshed when an equip is decomposed and once the save is read.
        Singleton<PlayerManager>.Instance.onDecomposeEquip.AddListener((data  =>
        {
            stuffText.text = Singleton<PlayerManager>.Instance.stuffEquip4.ToString();
        }));
        MonoSingleton<UIManager>.Instance.onInitComplete.AddListener((() =>
        {
            stuffText.text = Singleton<PlayerManager>.Instance.stuffEquip4.ToString();
        }));
        // Also written now, so the text is correct even if neither event fires later.
        stuffText.text = Singleton<PlayerManager>.Instance.stuffEquip4.ToString();
    }
}
