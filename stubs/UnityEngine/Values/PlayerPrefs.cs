// Stand-in for the Unity engine: PlayerPrefs, kept in a file under Application.persistentDataPath.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        // A key holds one value of one kind, as in the engine.
        private class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            NumberHandling = JsonNumberHandling.AllowNamedFloatingPointLiterals,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        private static Store store;
        private static string file;

        /// <summary>The values, read from the file at first use (and again if the save folder changes).</summary>
        private static Store Data
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (store == null || path != file)
                {
                    file = path;
                    store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path), options) : new Store();
                }
                return store;
            }
        }

        public static bool HasKey(string key)
        {
            Store s = Data;
            return s.ints.ContainsKey(key) || s.floats.ContainsKey(key) || s.strings.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.ints.TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Data.floats.TryGetValue(key, out float v) ? v : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Data.strings.TryGetValue(key, out string v) ? v : defaultValue;
        }

        /// <summary>
        /// Each Set writes the file at once in this stub; Unity keeps changes in memory until Save
        /// or a normal quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Remove(key).ints[key] = value;
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            Remove(key).floats[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Remove(key).strings[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Store s = Data;
            s.ints.Clear();
            s.floats.Clear();
            s.strings.Clear();
            Save();
        }

        /// <summary>Writes the values to the file (every change does this too).</summary>
        public static void Save()
        {
            Store s = Data;
            File.WriteAllText(file + ".tmp", JsonSerializer.Serialize(s, options));
            File.Move(file + ".tmp", file, true);
        }

        private static Store Remove(string key)
        {
            Store s = Data;
            s.ints.Remove(key);
            s.floats.Remove(key);
            s.strings.Remove(key);
            return s;
        }
    }
}
