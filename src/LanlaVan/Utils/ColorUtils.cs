/*
 * Converts between Unity Color values and hex strings, and builds random colors with a chosen
 * alpha.
 */
using UnityEngine;
using System.Globalization;

namespace LanlaVan.Utils
{
    public class ColorUtils
    {
        /// <summary>
        /// Each channel comes from Random.Range over 0 to 1, and alpha is passed through unchanged.
        /// </summary>
        public static Color RandomColor(float a = 1)
        {
            float r = Random.Range(0f, 1f);
            float g = Random.Range(0f, 1f);
            float b = Random.Range(0f, 1f);
            return new Color(r, g, b, a);
        }
        /// <summary>
        /// Expects six or eight hex digits with no leading #. For example, "FF8000" gives
        /// (255,128,0) with alpha 255. A string shorter than six characters, or seven characters
        /// long, makes Substring throw.
        /// </summary>
        public static Color HexToColor(string hex)
        {
            byte br = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber);
            byte bg = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber);
            byte bb = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber);
            byte cc = hex.Length > 6 ? byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) : (byte)0xFF;
            return new Color32(br, bg, bb, cc);
        }

        /// <summary>
        /// Always emits RRGGBBAA from channels scaled by 255 and rounded, so HexToColor reads the
        /// result back with its alpha. Channels are expected in the 0 to 1 range.
        /// </summary>
        public static string ColorToHex(Color color)
        {
            int r = Mathf.RoundToInt(color.r * 255.0f);
            int g = Mathf.RoundToInt(color.g * 255.0f);
            int b = Mathf.RoundToInt(color.b * 255.0f);
            int a = Mathf.RoundToInt(color.a * 255.0f);
            string str = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", r, g, b, a);
            return str;
        }
    }
}
