/*
 * Connects four Egg slots to PlayerManager. Each button opens its egg number, 1 to 4, and each
 * egg-change event refreshes that slot's count. The counts are also set once at Awake, so the
 * slots are correct before any change fires.
 */
using UnityEngine;

public class EggPlane : MonoBehaviour
{
    public Egg egg1;
    public Egg egg2;
    public Egg egg3;
    public Egg egg4;

    PlayerManager pm;

    private void Awake()
    {
        pm = Singleton<PlayerManager>.Instance;

        egg1.btn.onClick.AddListener(() =>
        {
            OpenEgg(1);
        });
        egg2.btn.onClick.AddListener(() =>
        {
            OpenEgg(2);
        });
        egg3.btn.onClick.AddListener(() =>
        {
            OpenEgg(3);
        });
        egg4.btn.onClick.AddListener(() =>
        {
            OpenEgg(4);
        });

        // The listeners read the current count from pm, so the change events need no payload.
        pm.onEgg1Change.AddListener(() =>
        {
            egg1.SetCount(pm.egg1);
        });
        pm.onEgg2Change.AddListener(() =>
        {
            egg2.SetCount(pm.egg2);
        });
        pm.onEgg3Change.AddListener(() =>
        {
            egg3.SetCount(pm.egg3);
        });
        pm.onEgg4Change.AddListener(() =>
        {
            egg4.SetCount(pm.egg4);
        });

        egg1.SetCount(pm.egg1);
        egg2.SetCount(pm.egg2);
        egg3.SetCount(pm.egg3);
        egg4.SetCount(pm.egg4);
    }

    /// <summary>
    /// Passes the slot number straight to PlayerManager.OpenEgg.
    /// </summary>
    void OpenEgg(int value)
    {
        pm.OpenEgg(value);
    }

    void Update()
    {


    }
}
