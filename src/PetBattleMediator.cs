/*
 * Raises onInitComplete, refreshes the pet box after pet synthesis, and forwards each panel change
 * pair to SetPetPostion.
 */
using UnityEngine;
using UnityEngine.Events;

public class PetBattleMediator : Mediator
{
    private void Start()
    {
        onInitComplete.Invoke(this);

        Singleton<PlayerManager>.Instance.onSynthesisPet.AddListener(pets => { um.petBattlePanel.UpdatePetBox(); });

        um.petBattlePanel.onChange.AddListener((p, v) => { Singleton<PlayerManager>.Instance.SetPetPostion(p, v); });
    }
}
