/*
 * Spawns collectible drops under SceneManager's equipBox at a given point, stores the payload in
 * the drop component's obj field, and registers an onDrop listener that hands the payload to
 * PlayerManager. Equips go to AddEquip, pets to AddPet with a count of one, and mana to AddMP.
 */
using UnityEngine;

public static class DropFactory
{
    public static void CreateEquip(Vector3 point, Equip equip)
    {
        // The prefab path ends in the equip's grade, so each grade needs its own prefab, e.g.
        // grade 3 loads DropEquip_3.
        GameObject gameObject = ObjectProp.Instantiate("Effect/Touch/Drop/DropEquip/DropEquip_" + equip.grade, MonoSingleton<SceneManager>.Instance.equipBox, "");
        gameObject.transform.position = point;
        gameObject.GetComponent<DropEquip>().obj = equip;

        // The listener adds the object the event passes in, cast back to Equip, rather than the
        // captured equip.
        gameObject.GetComponent<DropEquip>().onDrop.AddListener(e => {
            Singleton<PlayerManager>.Instance.AddEquip(e as Equip, true);
        });

    }

    public static void CreatePet(Vector3 point, string pet)
    {
        GameObject gameObject = ObjectProp.Instantiate("Effect/Touch/Drop/DropPet/DropPet", MonoSingleton<SceneManager>.Instance.equipBox, "");
        gameObject.transform.position = point;
        gameObject.GetComponent<DropPet>().obj = pet;

        // Each collected pet drop adds exactly one of that pet.
        gameObject.GetComponent<DropPet>().onDrop.AddListener(p => {
            Singleton<PlayerManager>.Instance.AddPet(p as string, 1);
        });

    }

    public static void CreateMP(Vector3 point, float mp)
    {
        GameObject gameObject = ObjectProp.Instantiate("Effect/Touch/DropMP/DropMP", MonoSingleton<SceneManager>.Instance.equipBox, "");
        gameObject.transform.position = point;
        gameObject.GetComponent<DropMP>().obj = mp;

        // The event argument is cast to float, so it must be a boxed float for the cast to
        // succeed.
        gameObject.GetComponent<DropMP>().onDrop.AddListener(v => {
            Singleton<PlayerManager>.Instance.AddMP((float)v);
        });

    }
}
