using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the summary fields; PostwarMediator fills them and wires the exit button.
/// </summary>
public class SettlePanel : BasePanel
{
    public Text nameText;
    public Text levelText;
    public Text missionText;
    public Text soulStoneText;
    public Button exitBtn;

    // Start is called before the first frame update
    void Start()
    {
        
    }

}
