// Stand-in for the Unity engine: placeholders, blank objects that stand for scene content and prefabs that are not here.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Placeholder
    {
        /// <summary>The component types being filled, outermost first: a field of one of these types is not filled again.</summary>
        internal static readonly List<Type> filling = new List<Type>();

        /// <summary>A blank object flagged placeholder, with a RectTransform of the screen's size.</summary>
        public static GameObject Make(string name)
        {
            GameObject g = new GameObject(name);
            g.isPlaceholder = true;
            g.MakeRect().m_SizeDelta = new Vector2(Screen.width, Screen.height);
            return g;
        }

        /// <summary>A placeholder child of that name under the parent.</summary>
        internal static Transform Child(Transform parent, string name)
        {
            GameObject g = Make(name);
            g.m_Transform.SetParent(parent, false);
            return g.m_Transform;
        }

        /// <summary>Gives each empty public field of the script's own classes (up to MonoBehaviour), but those
        /// hidden from the editor, what the scene would have set: a placeholder child for a GameObject or a
        /// component (the component filled the same way before its Awake), a blank Sprite, AudioClip,
        /// Material..., an empty array or list, a new serializable object. Strings stay null.</summary>
        public static void Fill(Component c)
        {
            filling.Add(c.GetType());
            try
            {
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        bool hidden = f.IsDefined(typeof(HideInInspector)) || f.IsDefined(typeof(NonSerializedAttribute));
                        if (!f.IsInitOnly && !hidden && f.GetValue(c) == null)
                        {
                            // A component that the script requires stands on its own object, where the editor links it.
                            object v = Requires(c.GetType(), f.FieldType) ? c.gameObject.FindComponent(f.FieldType) : Blank(f.FieldType, f.Name, c.transform);
                            if (v != null)
                            {
                                f.SetValue(c, v);
                            }
                        }
                    }
                }
            }
            finally
            {
                filling.RemoveAt(filling.Count - 1);
            }
        }

        private static bool Requires(Type script, Type part)
        {
            foreach (RequireComponent r in script.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (r.m_Type0 == part)
                {
                    return true;
                }
            }
            return false;
        }

        private static object Blank(Type type, string name, Transform parent)
        {
            if (type == typeof(GameObject))
            {
                return Child(parent, name).m_GameObject;
            }
            if (type == typeof(Object))
            {
                // A field typed Object holds a prefab: a template outside the scene, as Resources gives.
                GameObject prefab = Make(name);
                prefab.m_Asset = true;
                return prefab;
            }
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return Child(parent, name);
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.IsAbstract)
                {
                    return null;
                }
                // Made inactive so the component is filled before its Awake, which runs on activation.
                GameObject g = Make(name);
                g.m_ActiveSelf = false;
                g.m_Transform.SetParent(parent, false);
                Component part = g.AddComponent(type, !filling.Contains(type));
                g.SetActive(true);
                return part;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (type.IsAbstract)
                {
                    return null;
                }
                Object o = (Object)Activator.CreateInstance(type, true);
                o.name = name;
                return o;
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }
            return Cloner.Serializable(type) ? Activator.CreateInstance(type, true) : null;
        }
    }
}
