/*
 * Connects MissionManager phases to the map UI. The map phase opens the map and hero panels,
 * builds map buttons from the decoded mission code and shows the mission number. The pet synthesis
 * phase opens the synthesis and hero panels, and a map button click closes the map and starts that
 * mission type.
 */
using UnityEngine.Events;

/// <summary>
/// 地图屏幕中介，负责不同UI间的交互
/// </summary>
public class MapMediator : Mediator
{
    private void Start()
    {
        InitManagerEvent();
        onInitComplete.Invoke(this);
    }

    private void InitManagerEvent()
    {
        mm.onPhaseMap.AddListener(IntoPrewarHandle);
        mm.onPhaseSynthesisPet.AddListener(delegate (string value)
            {
                um.OpenPanel(um.petSynthesisPanel);
                um.OpenPanel(um.heroPanel);
            }
        );

        um.mapPanel.onBtnClick.AddListener(delegate (MapManager.MissionType value)
        {
            um.ClosePanel(um.mapPanel);
            mm.Phase_MissionStart(value);
        });

    }

    /// <summary>
    /// 进入预热阶段，显示界面
    /// </summary>
    private void IntoPrewarHandle(string code)
    {
        um.OpenPanel(um.mapPanel);
        um.OpenPanel(um.heroPanel);

        um.mapPanel.SetButton(MonoSingleton<MapManager>.Instance.DecodeSelectMission(code));

        um.mapPanel.currentMapLevelText.text = "第" + mm.missionProgress + "关";
    }
}
