/*
 * Pet icon that adds settable petModel and pet properties to GameImage's pointer events.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PetImage : GameImage {

    private PetModel m_PetModel;
    private Pet m_Pet;

    public virtual PetModel petModel {
        get;
        set;
    }

    public virtual Pet pet { get; set; }
}
