using UnityEngine;
using UnityEngine.Events;

public class PetBattleMediator : Mediator
{
    private void Start()
    {
        onInitComplete.Invoke(this);

        // Reloads the pet box after pets are combined, while it is shown (its rows are set up when it is first shown).
        Singleton<PlayerManager>.Instance.onSynthesisPet.AddListener(pets => { if (um.petBattlePanel.gameObject.activeSelf) um.petBattlePanel.UpdatePetBox(); });

        // Forwards every formation change from the panel to the player manager.
        um.petBattlePanel.onChange.AddListener((p, v) => { Singleton<PlayerManager>.Instance.SetPetPostion(p, v); });
    }
}
