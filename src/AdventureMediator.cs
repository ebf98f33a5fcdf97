/*
 * Keeps the adventure panel's buttons in step with secret-scene unlock progress, and turns a
 * button click into a new secret mission before closing the panel.
 */
using UnityEngine;

public class AdventureMediator : Mediator
{
    void Start()
    {
        // Runs once before subscribing, so the buttons exist and show current progress; the
        // optional Scene parameter lets the same method serve as the mission-complete listener.
        UpdateAdventureHandle();
        mm.onSecretMissionComplete.AddListener(UpdateAdventureHandle);
        onInitComplete.Invoke(this);
        um.adventurePanel.onAdventureClick.AddListener((value) =>
        {
            CreateSecretMission(value);
        });
    }

    private void UpdateAdventureHandle(Scene scene = null)
    {
        um.adventurePanel.UpdateButtonState(mm.unlockSecretSceneProgress);
    }

    private void CreateSecretMission(int value)
    {
        MonoSingleton<MissionManager>.Instance.CreateSecretMission(value);
        um.ClosePanel(um.adventurePanel);
    }
}
