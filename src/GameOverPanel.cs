using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : MonoBehaviour
{
    public Button agBtn;
    // Start is called before the first frame update
    void Start()
    {
        agBtn.onClick.AddListener(agClickHandle);
    }

    /// <summary>
    /// Restarting always opens mission 1 as a common battle.
    /// </summary>
    private void agClickHandle()
    {
        MonoSingleton<MissionManager>.Instance.OpenMission(1,SceneType.BATTLE,SceneLevel.COMMON);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
