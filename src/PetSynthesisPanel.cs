/*
 * A panel that relays the pets chosen on its SynthesisPetPlane outward through onSynthesisPet
 * unchanged. Clear empties that plane's pet list.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 怪物合成面板
/// </summary>
public class PetSynthesisPanel : BasePanel
{


    public PetSynthesisPanelEvent onClickHandBookPet { get; set; } = new PetSynthesisPanelEvent();

    public class PetSynthesisPanelEvent : UnityEvent<Pet> {}
    
    public  AltarPlaneComposeEvent onSynthesisPet { get; set; } = new AltarPlaneComposeEvent();

    public class AltarPlaneComposeEvent : UnityEvent<Pet[]> { }

    public SynthesisPetPlane synthesisPetPlane;

    public Button exitBtn;

    private void Start()
    {
        // Wired once in Start, so the same Pet array raised by the plane reaches onSynthesisPet
        // listeners.
        synthesisPetPlane.onSynthesis.AddListener((pets=>
        {
            onSynthesisPet.Invoke(pets);
        }));
    }

    public void Clear()
    {
        synthesisPetPlane.Clear();
    }
}
