// Stand-in for the Unity engine: GameObject (active state, components, tag and layer, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class GameObject : Object
    {
        internal Transform m_Transform;
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        /// <summary>A template loaded from Resources: outside the scene, so its scripts never run.</summary>
        internal bool m_Asset;

        /// <summary>Stands for content that is not here: missing components and children are added when asked for.</summary>
        public bool isPlaceholder;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            m_Name = name;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        /// <summary>Active itself, under active parents, and in the scene.</summary>
        public bool activeInHierarchy
        {
            get
            {
                GameObject g = this;
                while (true)
                {
                    if (!g.m_ActiveSelf || g.m_Destroyed)
                    {
                        return false;
                    }
                    Transform p = g.m_Transform.m_Parent;
                    if ((object)p == null)
                    {
                        return !g.m_Asset;
                    }
                    g = p.m_GameObject;
                }
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf != value)
            {
                m_ActiveSelf = value;
                // A body hidden comes back at rest.
                foreach (Rigidbody2D b in GetComponentsInChildren<Rigidbody2D>(true))
                {
                    b.velocity = new Vector2(0f, 0f);
                }
                Engine.RefreshTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T), false);
        }

        public Component AddComponent(Type type)
        {
            return AddComponent(type, false);
        }

        /// <summary>Adds the component (and those it requires); on an active object runs its Awake and OnEnable.</summary>
        internal Component AddComponent(Type type, bool fill)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return type == typeof(RectTransform) ? MakeRect() : m_Transform;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (r.m_Type0 != null && (object)FindComponent(r.m_Type0) == null)
                {
                    AddComponent(r.m_Type0, fill);
                }
            }
            if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type))
            {
                MakeRect();
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                Engine.Register(b);
            }
            if (fill)
            {
                Placeholder.Fill(c);
            }
            else
            {
                Cloner.Defaults(c);
            }
            if (b != null)
            {
                Engine.Refresh(b);
            }
            return c;
        }

        /// <summary>Gives the object a RectTransform in place of its Transform, keeping parent, children and position.</summary>
        internal RectTransform MakeRect()
        {
            RectTransform rt = m_Transform as RectTransform;
            if ((object)rt != null)
            {
                return rt;
            }
            Transform old = m_Transform;
            rt = new RectTransform();
            rt.m_GameObject = this;
            rt.m_LocalPosition = old.m_LocalPosition;
            rt.m_LocalRotation = old.m_LocalRotation;
            rt.m_LocalScale = old.m_LocalScale;
            rt.m_Parent = old.m_Parent;
            rt.m_Children.AddRange(old.m_Children);
            foreach (Transform child in rt.m_Children)
            {
                child.m_Parent = rt;
            }
            if ((object)old.m_Parent != null)
            {
                List<Transform> siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = rt;
            }
            m_Components[m_Components.IndexOf(old)] = rt;
            m_Transform = rt;
            old.m_Destroyed = true;
            return rt;
        }

        /// <summary>The first component of that type; on a placeholder a missing concrete one is added.</summary>
        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            Component c = FindComponent(type);
            if ((object)c == null && isPlaceholder)
            {
                c = AddMissing(type);
            }
            return c;
        }

        public T GetComponentInChildren<T>()
        {
            List<Component> found = new List<Component>();
            Collect(this, typeof(T), false, found, true, null);
            Component c = found.Count > 0 ? found[0] : null;
            if ((object)c == null && isPlaceholder)
            {
                c = AddMissing(typeof(T));
            }
            return (T)(object)c;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<Component> found = new List<Component>();
            // The object it is called on is searched, active or not.
            Collect(this, typeof(T), includeInactive, found, false, m_Transform);
            T[] result = new T[found.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = (T)(object)found[i];
            }
            return result;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = m_Transform; (object)t != null; t = t.m_Parent)
            {
                Component c = t.m_GameObject.FindComponent(typeof(T));
                if ((object)c != null)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        internal Component FindComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>Adds the component a placeholder is asked for, filled, unless an object above holds one:
        /// then, as the scene would have it, the component is the parent's and this object has none.</summary>
        private Component AddMissing(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                return null;
            }
            for (Transform p = m_Transform.m_Parent; (object)p != null; p = p.m_Parent)
            {
                if ((object)p.m_GameObject.FindComponent(type) != null)
                {
                    return null;
                }
            }
            return AddComponent(type, !Placeholder.filling.Contains(type));
        }

        /// <summary>Depth first: this object's components, then each child's; inactive objects only when asked
        /// (active counted below top, when it is given).</summary>
        private static void Collect(GameObject g, Type type, bool includeInactive, List<Component> found, bool firstOnly, Transform top)
        {
            if (!includeInactive && !g.ActiveInTree(top))
            {
                return;
            }
            foreach (Component c in g.m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    found.Add(c);
                    if (firstOnly)
                    {
                        return;
                    }
                }
            }
            foreach (Transform child in g.m_Transform.m_Children)
            {
                Collect(child.m_GameObject, type, includeInactive, found, firstOnly, top);
                if (firstOnly && found.Count > 0)
                {
                    return;
                }
            }
        }

        /// <summary>Active itself and under active parents, up to top (a Resources template counts too).</summary>
        private bool ActiveInTree(Transform top)
        {
            for (Transform t = m_Transform; (object)t != null && t != (object)top; t = t.m_Parent)
            {
                if (!t.m_GameObject.m_ActiveSelf)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>Calls the method of that name (with no argument, or with value) on each script of this active object.</summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Engine.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>SendMessage on this object and every active object under it.</summary>
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            List<GameObject> all = new List<GameObject>();
            Engine.Tree(this, all);
            foreach (GameObject g in all)
            {
                received |= Engine.Send(g, methodName, parameter);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }
    }
}
