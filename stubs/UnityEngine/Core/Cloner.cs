// Stand-in for the Unity engine: Instantiate's copy of an object tree, its components and their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>Copies the object; a GameObject or component brings its whole tree. Under a parent the copy
        /// keeps the original's local position, else its world one; at is a world position and rotation to set.
        /// The copy's scripts get Awake and OnEnable if it is active.</summary>
        internal static Object Clone(Object original, Transform parent, (Vector3, Quaternion)? at)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject root = original as GameObject ?? (original as Component)?.m_GameObject;
            if ((object)root == null)
            {
                Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.m_Name = original.m_Name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            GameObject top = CopyTree(root, map, pairs);
            top.m_Name = root.m_Name + "(Clone)";
            foreach ((Component from, Component to) in pairs)
            {
                CopyFields(from, to, map, true, 0);
            }
            Transform src = root.m_Transform;
            Transform dst = top.m_Transform;
            if ((object)parent != null)
            {
                dst.m_Parent = parent;
                parent.m_Children.Add(dst);
            }
            if (at.HasValue)
            {
                dst.position = at.Value.Item1;
                dst.rotation = at.Value.Item2;
            }
            else if ((object)parent == null)
            {
                dst.position = src.position;
                dst.rotation = src.rotation;
            }
            top.m_Asset = false;
            Engine.RefreshTree(top);
            return map[original];
        }

        /// <summary>A new object for each one of the tree, kept outside the scene until the whole copy is made.</summary>
        private static GameObject CopyTree(GameObject from, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject to = new GameObject(from.m_Name);
            to.m_Asset = true;
            to.tag = from.tag;
            to.layer = from.layer;
            to.m_ActiveSelf = from.m_ActiveSelf;
            to.isPlaceholder = from.isPlaceholder;
            map[from] = to;
            Transform ft = from.m_Transform;
            Transform tt = ft is RectTransform ? to.MakeRect() : to.m_Transform;
            tt.m_LocalPosition = ft.m_LocalPosition;
            tt.m_LocalRotation = ft.m_LocalRotation;
            tt.m_LocalScale = ft.m_LocalScale;
            map[ft] = tt;
            if (ft is RectTransform fr)
            {
                RectTransform tr = (RectTransform)tt;
                tr.m_AnchorMin = fr.m_AnchorMin;
                tr.m_AnchorMax = fr.m_AnchorMax;
                tr.m_Pivot = fr.m_Pivot;
                tr.m_SizeDelta = fr.m_SizeDelta;
            }
            foreach (Component c in from.m_Components)
            {
                if (c is Transform || c.m_Destroyed)
                {
                    continue;
                }
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_GameObject = to;
                to.m_Components.Add(copy);
                if (copy is Behaviour b)
                {
                    b.m_Enabled = ((Behaviour)c).m_Enabled;
                    Engine.Register(b);
                }
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in from.m_Transform.m_Children)
            {
                GameObject cc = CopyTree(child.m_GameObject, map, pairs);
                cc.m_Asset = false;
                cc.m_Transform.m_Parent = tt;
                tt.m_Children.Add(cc.m_Transform);
            }
            return to;
        }

        /// <summary>Copies the fields the engine saves: the public ones of game scripts, all of the engine's own
        /// components. Copies of the tree's objects stand in for the originals; arrays and lists are copied;
        /// a serializable object is copied field by field; any other object (an event, a dictionary) stays the
        /// copy's own, so that copies never share them.</summary>
        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool component, int depth)
        {
            bool engine = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !(f.IsPublic || (engine && component)))
                    {
                        continue;
                    }
                    object v = f.GetValue(from);
                    if (v == null)
                    {
                        if (typeof(Object).IsAssignableFrom(f.FieldType))
                        {
                            f.SetValue(to, null);
                        }
                    }
                    else if (Copy(v, map, depth, out object nv))
                    {
                        f.SetValue(to, nv);
                    }
                }
            }
        }

        private static bool Copy(object v, Dictionary<Object, Object> map, int depth, out object copy)
        {
            copy = v;
            Type type = v.GetType();
            if (v is Object o)
            {
                copy = map.TryGetValue(o, out Object mapped) ? mapped : o;
                return true;
            }
            if (v is string || type.IsValueType)
            {
                return true;
            }
            if (v is Array a)
            {
                Array na = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = a.GetValue(i);
                    na.SetValue(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e, i);
                }
                copy = na;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(type);
                foreach (object e in (IList)v)
                {
                    nl.Add(e is Object eo && map.TryGetValue(eo, out Object me) ? me : e);
                }
                copy = nl;
                return true;
            }
            if (depth < 10 && Serializable(type))
            {
                copy = Activator.CreateInstance(type, true);
                CopyFields(v, copy, map, false, depth + 1);
                return true;
            }
            return false;
        }

        /// <summary>As the engine's serializer makes a new script: its public arrays, lists and serializable objects are empty, never null.</summary>
        internal static void Defaults(Component c)
        {
            for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    Type ft = f.FieldType;
                    if (!f.IsPublic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(c) != null)
                    {
                        continue;
                    }
                    if (ft.IsArray)
                    {
                        f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    }
                    else if ((ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) || Serializable(ft))
                    {
                        f.SetValue(c, Activator.CreateInstance(ft, true));
                    }
                }
            }
        }

        /// <summary>A class of the game or the engine marked serializable, that can be made new.</summary>
        internal static bool Serializable(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false) && type.Assembly != typeof(object).Assembly
                && !typeof(Delegate).IsAssignableFrom(type)
                && type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }
    }
}
