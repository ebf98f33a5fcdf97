// Stand-in for the Unity engine: LayerMask and the layer names (the project's layer table is editor data).
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        // The engine's built-in layers; a name the project adds gets the next free user layer (8..31) on first use.
        private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI",
            null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
            null, null, null, null, null, null, null, null };

        public int value;

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            int i = Array.IndexOf(names, layerName);
            if (i < 0)
            {
                i = Array.IndexOf(names, null, 8);
                if (i >= 0)
                {
                    names[i] = layerName;
                }
            }
            return i;
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < names.Length ? names[layer] ?? "" : "";
        }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }
}
