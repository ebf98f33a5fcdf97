/*
 * Stocks the pet store. Start collects every child PetStoreImage, makes the exit button hide the
 * panel, and routes each image's click to the pet tips panel's store view for that image's model.
 * UpdatePet then gives each image a new random pet model at level 500.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
using UnityEngine.Events;

public class PetStorePlane : MonoBehaviour
{
    private PetStoreImage[] list;
    public Button exitBtn;

    public class PetTipsEvent : UnityEvent<Pet> { }
    public PetTipsEvent onBuy { get; set; } = new PetTipsEvent();
    // Start is called before the first frame update
    void Start()
    {
        list = GetComponentsInChildren<PetStoreImage>();
        exitBtn.onClick.AddListener(() =>
        {
            gameObject.SetActive(false);
        });
        foreach (var item in list)
        {
            // The click opens the model the image holds when it is clicked, so a later UpdatePet
            // also changes what opens.
            var img = item;
            item.onMouseClick.AddListener((value) =>
            {
                MonoSingleton<UIManager>.Instance.petTipsPanel.OpenStore(img.petModel);
            });
        }
        UpdatePet();
    }

    public void UpdatePet()
    {
        foreach (var item in list)
        {
            string n;
            // Each slot picks either pool with even odds, then picks a uniformly random entry.
            // Range excludes the upper bound, so each index from 0 to Count - 1 can come up. Both
            // pools must be non-empty.
            if (UnityEngine.Random.value < 0.5f)
            {
                n = PetManager.pet4s[UnityEngine.Random.Range(0, PetManager.pet4s.Count)];
            }
            else
            {
                n = PetManager.pet5s[UnityEngine.Random.Range(0, PetManager.pet5s.Count)];
            }
            PetModel p = PetManager.CreatePetModel(n);
            p.level = 500;
            item.petModel = p;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
