using UnityEngine;

public class PrewarMediator : Mediator
{
    // Start is called before the first frame update
    void Start()
    {
        InitPanelEvent();
        onInitComplete.Invoke(this);
    }

    void InitPanelEvent()
    {
        mm.onPhasePrewar.AddListener((string value) =>
        {
            {
                var pet = Singleton<PlayerManager>.Instance.AddPet("324", 1);
                // Positions use the (slot, row) layout that PetBattlePanel reads from
                // petBattlePosition.
                Singleton<PlayerManager>.Instance.SetPetPostion(pet, new Vector2(3, 3));
            }
            {
                var pet = Singleton<PlayerManager>.Instance.AddPet("406", 1);
                Singleton<PlayerManager>.Instance.SetPetPostion(pet, new Vector2(3, 2));
            }
            {
                var pet = Singleton<PlayerManager>.Instance.AddPet("393", 1);
                Singleton<PlayerManager>.Instance.SetPetPostion(pet, new Vector2(3, 1));
            }

            if (SceneManager.Test) {            
                Singleton<PlayerManager>.Instance.AddPet("379", 1);
                Singleton<PlayerManager>.Instance.AddPet("409", 1);
                Singleton<PlayerManager>.Instance.AddPet("284", 1);
                Singleton<PlayerManager>.Instance.AddPet("405", 1);
                Singleton<PlayerManager>.Instance.AddPet("395", 1);
                Singleton<PlayerManager>.Instance.AddPet("299", 1);
                Singleton<PlayerManager>.Instance.AddPet("275", 1);
                Singleton<PlayerManager>.Instance.AddPet("294", 1);
                Singleton<PlayerManager>.Instance.AddPet("365", 1);
                Singleton<PlayerManager>.Instance.AddPet("369", 1);
                Singleton<PlayerManager>.Instance.AddPet("380", 1);
                Singleton<PlayerManager>.Instance.AddPet("381", 1);
                Singleton<PlayerManager>.Instance.AddPet("392", 1);
                Singleton<PlayerManager>.Instance.AddPet("468", 1);
                Singleton<PlayerManager>.Instance.AddPet("373", 1);
            }

            // A non-empty code is passed on to the spoils phase; an empty one skips to Embattle.
            if (Singleton<PlayerManager>.Instance.GetTodoSkillCode != "")
            {
                mm.Phase_SkillSpoilsTode(Singleton<PlayerManager>.Instance.GetTodoSkillCode);
            }
            else
            {
                mm.Phase_Embattle();
            }
        });
    }
}
