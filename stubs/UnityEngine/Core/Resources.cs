// Stand-in for the Unity engine: Resources (text assets read from Resources/ next to the game; art and prefabs that are not shipped load as blank placeholders) and TextAsset.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string m_Text;

        internal TextAsset(string text)
        {
            m_Text = text;
        }

        public string text
        {
            get { return m_Text; }
        }
    }

    public static class Resources
    {
        private static readonly string[] TextKinds = { ".xml", ".txt", ".json" };
        private static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        /// <summary>The text asset at the path, else a placeholder prefab (a template outside the scene).</summary>
        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        /// <summary>A text asset, a blank art object named after the path's last part, a placeholder prefab, or that prefab's component T.</summary>
        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        /// <summary>The text assets in the folder; no art is shipped, so other kinds give none.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> all = new List<T>();
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (typeof(T).IsAssignableFrom(typeof(TextAsset)) && Directory.Exists(dir))
            {
                foreach (string file in Directory.GetFiles(dir))
                {
                    if (Array.IndexOf(TextKinds, Path.GetExtension(file)) >= 0)
                    {
                        all.Add((T)Load(Path.Combine(path, Path.GetFileNameWithoutExtension(file)).Replace('\\', '/'), typeof(T)));
                    }
                }
            }
            return all.ToArray();
        }

        private static Object Load(string path, Type type)
        {
            Object o;
            if (loaded.TryGetValue((path, type), out o))
            {
                return o;
            }
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (type.IsAssignableFrom(typeof(TextAsset)))
            {
                foreach (string kind in TextKinds)
                {
                    string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + kind);
                    if (File.Exists(file))
                    {
                        o = new TextAsset(File.ReadAllText(file));
                        break;
                    }
                }
            }
            if ((object)o == null && (type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
            {
                Object prefab;
                if (!loaded.TryGetValue((path, typeof(GameObject)), out prefab))
                {
                    GameObject g = Placeholder.Make(last);
                    g.m_Asset = true;
                    prefab = loaded[(path, typeof(GameObject))] = g;
                }
                o = typeof(Component).IsAssignableFrom(type) ? ((GameObject)prefab).GetComponent(type) : prefab;
            }
            else if ((object)o == null && type != typeof(TextAsset) && !type.IsAbstract)
            {
                o = (Object)Activator.CreateInstance(type, true);
            }
            if ((object)o != null)
            {
                o.name = last;
                loaded[(path, type)] = o;
            }
            return o;
        }
    }
}
