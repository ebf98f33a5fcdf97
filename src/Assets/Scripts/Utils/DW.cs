/*
 * Writes a message to the UI manager's debug panel. Each call replaces the previous text rather
 * than appending to it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Utils
{
    public class DW
    {
        public static void Log(string value)
        {
            MonoSingleton<UIManager>.Instance.debugPanel.text.text = value + "\n";

        }


    }

}
