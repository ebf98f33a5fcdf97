/*
 * Drives the main screen from MissionManager state. It keeps a start floor, progress, which the
 * left and right buttons move in steps of 5 up to the highest floor reached. The value is
 * recalculated whenever a mission completes, a scene ends or the UI finishes init. The into button
 * starts a new phase or continues the current one, and the ag button settles the war for "self".
 * It relies on mm and um already set by Mediator.Awake.
 */
using UnityEngine.Events;

/// <summary>
/// 主界面的呈现
/// </summary>
public class MainMediator : Mediator
{
    public MapMediatorEvent onInto { get; set; } = new MapMediatorEvent();
    public class MapMediatorEvent : UnityEvent { }

    public int progress;
    private int maxProgress;

    private void Start()
    {
        onInitComplete.Invoke(this);

        mm.onMissionComplete.AddListener(delegate (Scene value)
        {
            UpdateProgress();
        });
        mm.onSceneOver.AddListener(delegate
        {
            UpdateProgress();
        });

        UpdateProgress();
        um.onInitComplete.AddListener(UpdateProgress);

        um.mainPanel.leftBtn.onClick.AddListener(delegate ()
        {
            // From 6 the left button goes to 1; from 1 or 4 it does nothing, since the result
            // would drop below 0.
            if (progress-5>=0)
            {
                progress -= 5;
                um.mainPanel.selectLevelText.text = progress.ToString();
            }
        });
        um.mainPanel.rightBtn.onClick.AddListener(delegate ()
        {
            if (progress + 5 <= maxProgress)
            {
                progress += 5;
                um.mainPanel.selectLevelText.text = progress.ToString();
            }
        });

        um.mainPanel.intoBtn.onClick.AddListener(delegate ()
        {
            if (mm.phase==MissionManager.PhaseType.None)
            {
                um.mainPanel.ClosePanel();
                mm.Phase_New();
            }
            else
            {
                um.mainPanel.ClosePanel();
                mm.Phase_Continue();
            }
        });

        um.mainPanel.agBtn.onClick.AddListener(delegate ()
        {
            mm.Phase_WarSettle("self");
        });

        mm.onMissionFail.AddListener(delegate (Scene value)
        {
            um.mainPanel.agBtn.gameObject.SetActive(false);
            um.mainPanel.intoText.text = "开始";
        });

    }

    private void UpdateProgress()
    {
        um.mainPanel.levelText.text = string.Format("最高到达{0}层", mm.highestProgress);

        //计算进度
        progress = mm.highestProgress - mm.highestProgress % 5;
        // Example: highest floor 13 gives 13 - 3 = 10, a multiple of 5, so 4 is subtracted to give
        // 6; highest 4 gives 0, then -4, clamped to 1.
        progress += progress % 5 == 0 ? -4 : 1;
        if (progress <= 0)
        {
            progress = 1;
        }
        maxProgress = mm.highestProgress;

        um.mainPanel.selectLevelText.text = progress.ToString();
    }
}
