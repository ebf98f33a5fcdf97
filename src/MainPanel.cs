/*
 * Main menu panel: the store and handbook buttons open those panels through um. Each time the
 * panel is enabled it shows the highest floor reached and sets the into label and ag button to
 * match mm.phase.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏主界面
/// </summary>
public class MainPanel : BasePanel
{
    public Button intoBtn;

    public Button agBtn;

    public Text levelText;
    public Text maxlevelText;
    public Text intoText;
    public Text selectLevelText;
    public Button leftBtn;
    public Button rightBtn;

    public Button storeBtn;
    public Button handbookBtn;

    private void Start()
    {
        storeBtn.onClick.AddListener(delegate ()
        {
            um.OpenPanel(um.storePanel);
        });

        handbookBtn.onClick.AddListener(delegate ()
        {
            um.OpenPanel(um.handbookPanel);
        });
    }

    private void OnEnable()
    {
        levelText.text = string.Format("最高到达{0}层", mm.highestProgress);

        // With no phase running the label reads start and ag is hidden; otherwise it reads
        // continue and ag is shown.
        if (mm.phase == MissionManager.PhaseType.None)
        {
            um.mainPanel.intoText.text = "开始";
            agBtn.gameObject.SetActive(false);
        }
        else
        {
            um.mainPanel.intoText.text = "继续";
            agBtn.gameObject.SetActive(true);
        }
    }
}
