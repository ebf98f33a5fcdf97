/*
 * Builds roles from prefabs. Common monsters and bosses load from id-based paths, optionally under
 * a parent transform, then get a model from MonsterManager and Init. Pets are cloned from one
 * shared BasePet prefab under SceneManager's petRandomBox and given a new GUID, their model's id
 * as name, a model from PetManager and a level.
 */
using Assets.Scripts.Utils;
using UnityEngine;

public class RoleFactory
{
    public static Monster GetMonster(string id, Transform t = null)
    {
        string path = "Stage/Role/Monster/Common/" + id + "/" + id;
        // The id names both the folder and the prefab, e.g. id A gives
        // Stage/Role/Monster/Common/A/A; a null or destroyed t selects the overload without a
        // parent.
        Monster component = !t ? ObjectProp.Instantiate(path, "Monster").GetComponent<Monster>() : ObjectProp.Instantiate(path, t, "Monster").GetComponent<Monster>();
        component.SetModel(MonsterManager.CreateMonsterModel(id));
        component.Init();
        return component;
    }

    public static Monster GetBoss(string id, Transform t = null)
    {
        string path = "Stage/Role/Monster/Boss/" + id + "/" + id;
        Monster component = !t ? ObjectProp.Instantiate(path, "Monster").GetComponent<Monster>() : ObjectProp.Instantiate(path, t, "Monster").GetComponent<Monster>();
        component.SetModel(MonsterManager.CreateMonsterModel(id));
        component.Init();
        // Bosses differ only in the Boss folder and this flag, set after Init.
        component.irresistible = true;
        return component;
    }

    public static Pet GetPet(string id, int level = 1)
    {
        PetModel petModel = PetManager.CreatePetModel(id);
        // Every pet shares one prefab; the model set below supplies what distinguishes each pet.
        Pet pet = Object.Instantiate<Pet>(Resources.Load<Pet>("Stage/Role/Pet/BasePet"), MonoSingleton<SceneManager>.Instance.petRandomBox);

        if (petModel == null)
            Debug.LogError("nullPetModel " + id);

        if (pet == null)
            Debug.LogError("nullpet " + id);
        pet.id = NumberUtils.GetGuid();
        pet.name = petModel.id;
        pet.SetModel(petModel);
        pet.Init();
        // Level is assigned after SetModel and Init have run.
        pet.level = level;
        return pet;
    }
}
