/*
 * Component that only exposes one Text field for other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class TreasureGroupBtn : MonoBehaviour
{
    public Text text;
}
