/*
 * Gives derived pet boxes shortcuts to the hero panel pet list's content and entries through
 * UIManager.
 */
using System.Collections.Generic;
using UnityEngine;
public class BasePetBox : MonoBehaviour
{
    protected Transform petListBox => MonoSingleton<UIManager>.Instance.heroPanel.petPlane.petListBox.content;
    protected List<PetShowImage> petList => MonoSingleton<UIManager>.Instance.heroPanel.petPlane.petListBox.petList;
}
