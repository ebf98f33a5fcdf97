/*
 * Holds the handbook list and property box; on Start the list syncs with the player through
 * SynchroPlayer.
 */
using UnityEngine;
using UnityEngine.UI;

public class PetPropertyPlane : MonoBehaviour
{
    [Header("神獸物件")]
    public PetListBox petListBox;//左邊的圖鑑對象
    public PetPropertyBox petPropertyBox;//右邊的屬性對象

    private void Start()
    {
        this.petListBox.SynchroPlayer();
    }
}
