using UnityEngine;
using UnityEngine.UI;

public class GuidePanel : MonoBehaviour
{
    public GameObject battleGuide;
    public GameObject skillSpoilsGuide;
    // Start is called before the first frame update
    void Start()
    {
    }
    /// <summary>
    /// Resumes the game paused by GuideMediator when a guide prompt is closed.
    /// </summary>
    public void ClickExit()
    {
        MonoSingleton<SceneManager>.Instance.PlayGame();
    }
}
