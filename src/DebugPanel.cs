/*
 * Holds a Text reference for debug output written by other code.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugPanel : MonoBehaviour
{
    public Text text;
}
