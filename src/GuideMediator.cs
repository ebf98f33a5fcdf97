/*
 * Shows one-time tutorials: the battle guide on the first mission creation, and the skill spoils
 * guide on the first opening of a SkillSpoilsPanel. Each guide pauses the game, shows its guide
 * object and raises onGuide with its name. A flag in GuideManager is then set so the guide is not
 * shown again.
 */
using UnityEngine;

public class GuideMediator : Mediator
{
    // Start is called before the first frame update
    void Start()
    {
        onInitComplete.Invoke(this);
        mm.onCreateMission.AddListener(s =>
        {
            if (!MonoSingleton<GuideManager>.Instance.battleGuide)
            {
                // The game is paused so play does not continue under the guide.
                // GuidePanel.ClickExit resumes it.
                MonoSingleton<SceneManager>.Instance.PauseGame();
                MonoSingleton<UIManager>.Instance.guidePanel.battleGuide.SetActive(true);
                MonoSingleton<GuideManager>.Instance.onGuide.Invoke("BattleGuide");
                // Setting the flag makes later mission creations skip this block.
                MonoSingleton<GuideManager>.Instance.battleGuide = true;
            }
        });
        um.onPanelOpen.AddListener(panel =>
        {
            // Every panel open passes through this listener, and only SkillSpoilsPanel is acted
            // on.
            if (panel is SkillSpoilsPanel)
            {
                if (!MonoSingleton<GuideManager>.Instance.skillSpoilsGuide)
                {
                    MonoSingleton<SceneManager>.Instance.PauseGame();
                    MonoSingleton<UIManager>.Instance.guidePanel.skillSpoilsGuide.SetActive(true);
                    MonoSingleton<GuideManager>.Instance.onGuide.Invoke("SkillSpoilsGuide");
                    MonoSingleton<GuideManager>.Instance.skillSpoilsGuide = true;
                }
            }
        });
    }
}
