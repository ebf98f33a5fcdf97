// Stand-in for the Unity engine: Input, the keys and pointer that the host sets for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Alpha2 = 50,
        C = 99,
        D = 100,
        E = 101,
        G = 103,
        H = 104,
        J = 106,
        K = 107,
        L = 108,
        P = 112,
        S = 115,
        T = 116,
        Mouse0 = 323,
    }

    public static class Input
    {
        // Keys and mouse buttons pressed (down) and released (up) this frame; a tap is both.
        private static readonly HashSet<KeyCode> downs = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> ups = new HashSet<KeyCode>();

        /// <summary>Frames ended so far.</summary>
        internal static int frames;

        /// <summary>Host: taps the key during the next frame (GetKeyDown and GetKeyUp are both true in it).</summary>
        public static void SetKey(KeyCode key)
        {
            downs.Add(key);
            ups.Add(key);
        }

        /// <summary>Host: presses, releases or (both) taps mouse button 0, 1 or 2 during the next frame, at mousePosition.</summary>
        public static void SetMouseButton(int button, bool down = true, bool up = true)
        {
            if (down)
            {
                downs.Add(KeyCode.Mouse0 + button);
            }
            if (up)
            {
                ups.Add(KeyCode.Mouse0 + button);
            }
        }

        /// <summary>The pointer in screen pixels, from the lower-left corner.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key) { return downs.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return ups.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return downs.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return ups.Contains(KeyCode.Mouse0 + button); }

        /// <summary>Called by Engine.Frame at the end of each frame: the presses and releases are over.</summary>
        internal static void EndFrame()
        {
            downs.Clear();
            ups.Clear();
            frames++;
        }
    }
}
