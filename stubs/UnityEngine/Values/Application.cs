// Stand-in for the Unity engine: Application, the game's folders and frame rate setting.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Frames run at the host's fixed 1/60 s whatever is asked here.</summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>The game's own data: the folder holding the game assembly and its Resources.</summary>
        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
        }

        /// <summary>The save folder: $GAME_DATA when set, else ~/.config/unity3d/Game; made if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                    path = Path.Combine(home, ".config", "unity3d", "Game");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
