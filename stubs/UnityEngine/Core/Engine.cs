// Stand-in for the Unity engine: the frame loop that the host runs, and the scripts' lifecycle, messages and Destroy queue.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double due;
        }

        private const double Eps = 1e-6;
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<(Object obj, double at)> destroyQueue = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly Dictionary<(Type, string), List<MethodInfo>> oneArg = new Dictionary<(Type, string), List<MethodInfo>>();

        /// <summary>One frame of 1/60 s: FixedUpdate and physics at each fixed step, Start, Update, coroutines,
        /// Invoke timers, LateUpdate, the Destroy queue, then the input of the frame is cleared.</summary>
        public static void Frame()
        {
            float dt = Time.frameTime * Time.timeScale;
            Time.unscaledDeltaTime = Time.frameTime;
            Time.deltaTime = dt;
            Time.time += dt;
            StartPending();
            Time.deltaTime = Time.fixedDeltaTime;
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + Eps)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics2D.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = dt;
            StartPending();
            Each("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due <= Time.time + Eps && invokes.Remove(i) && !i.owner.m_Destroyed && !Call(i.owner, i.method))
                {
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                }
            }
            Each("LateUpdate");
            foreach ((Object obj, double at) d in destroyQueue.ToArray())
            {
                if (d.at <= Time.time + Eps)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.obj);
                }
            }
            Input.EndFrame();
        }

        private static void StartPending()
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                Begin(b);
            }
        }

        /// <summary>Start, once, when the behaviour is first active and enabled.</summary>
        private static void Begin(Behaviour b)
        {
            if (b.m_Live && !b.m_Started)
            {
                b.m_Started = true;
                Call(b, "Start");
            }
        }

        /// <summary>Calls the message on every active and enabled behaviour, Start first if it has not run.</summary>
        private static void Each(string message)
        {
            foreach (Behaviour b in behaviours.ToArray())
            {
                Begin(b);
                if (b.m_Live)
                {
                    Call(b, message);
                }
            }
        }

        internal static void Register(Behaviour b)
        {
            behaviours.Add(b);
        }

        /// <summary>Brings the behaviour in line with its object: Awake on first activation, OnEnable or OnDisable
        /// when it starts or stops being active and enabled; an inactive object's coroutines stop.</summary>
        internal static void Refresh(Behaviour b)
        {
            bool active = !b.m_Destroyed && b.m_GameObject.activeInHierarchy;
            if (active && !b.m_Awoken)
            {
                b.m_Awoken = true;
                Call(b, "Awake");
                active = !b.m_Destroyed && b.m_GameObject.activeInHierarchy;
            }
            bool live = active && b.m_Enabled;
            if (live != b.m_Live)
            {
                b.m_Live = live;
                Call(b, live ? "OnEnable" : "OnDisable");
            }
            if (!active)
            {
                foreach (Coroutine c in coroutines)
                {
                    if (c.owner == (object)b)
                    {
                        c.stack.Clear();
                    }
                }
            }
        }

        /// <summary>Refresh for every behaviour of the object and of the objects under it.</summary>
        internal static void RefreshTree(GameObject g)
        {
            List<GameObject> all = new List<GameObject>();
            Tree(g, all);
            foreach (GameObject o in all)
            {
                foreach (Component c in o.m_Components.ToArray())
                {
                    if (c is Behaviour b)
                    {
                        Refresh(b);
                    }
                }
            }
        }

        /// <summary>The object and all objects under it, parents first.</summary>
        internal static void Tree(GameObject g, List<GameObject> all)
        {
            all.Add(g);
            foreach (Transform child in g.m_Transform.m_Children.ToArray())
            {
                Tree(child.m_GameObject, all);
            }
        }

        /// <summary>The method of that name with no parameters, private or inherited too.</summary>
        private static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name), out m))
            {
                for (Type t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
                {
                    m = t.GetMethod(name, Declared, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = m;
            }
            return m;
        }

        /// <summary>The methods of that name with one parameter, the class's own first, private or inherited too.</summary>
        private static List<MethodInfo> Named(Type type, string name)
        {
            List<MethodInfo> found;
            if (!oneArg.TryGetValue((type, name), out found))
            {
                found = new List<MethodInfo>();
                for (Type t = type; t != typeof(Behaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(Declared))
                    {
                        if (m.Name == name && m.GetParameters().Length == 1)
                        {
                            found.Add(m);
                        }
                    }
                }
                oneArg[(type, name)] = found;
            }
            return found;
        }

        /// <summary>Calls the message if the behaviour has it; an exception is logged, as the engine does, and the frame goes on.</summary>
        internal static bool Call(Behaviour b, string name)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null)
            {
                return false;
            }
            Invoke(m, b, null);
            return true;
        }

        private static void Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
            }
        }

        /// <summary>Calls the method on each script of the active object: one taking the value if there is one, else one with no parameters.</summary>
        internal static bool Send(GameObject g, string name, object value)
        {
            if (!g.activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component c in g.m_Components.ToArray())
            {
                if (!(c is MonoBehaviour) || c.m_Destroyed)
                {
                    continue;
                }
                MethodInfo one = null;
                foreach (MethodInfo m in Named(c.GetType(), name))
                {
                    Type p = m.GetParameters()[0].ParameterType;
                    if (value == null ? !p.IsValueType : p.IsInstanceOfType(value))
                    {
                        one = m;
                        break;
                    }
                }
                if (one != null)
                {
                    Invoke(one, c, new[] { value });
                    received = true;
                }
                else
                {
                    received |= Call((Behaviour)c, name);
                }
            }
            return received;
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if ((object)obj != null)
            {
                destroyQueue.Add((obj, Time.time + delay));
            }
        }

        /// <summary>OnDisable and OnDestroy of the scripts, then the object (with all under it) is gone and equals null.</summary>
        private static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed || obj is Transform)
            {
                return;
            }
            List<Component> parts = new List<Component>();
            GameObject g = obj as GameObject;
            List<GameObject> all = new List<GameObject>();
            if ((object)g != null)
            {
                Tree(g, all);
                foreach (GameObject o in all)
                {
                    parts.AddRange(o.m_Components);
                }
            }
            else if (obj is Component)
            {
                parts.Add((Component)obj);
            }
            foreach (Component c in parts)
            {
                if (c is Behaviour b && b.m_Live)
                {
                    b.m_Live = false;
                    Call(b, "OnDisable");
                }
            }
            foreach (Component c in parts)
            {
                if (c is Behaviour b && b.m_Awoken)
                {
                    Call(b, "OnDestroy");
                }
            }
            if ((object)g != null && (object)g.m_Transform.m_Parent != null)
            {
                g.m_Transform.m_Parent.m_Children.Remove(g.m_Transform);
            }
            if (obj is Component one)
            {
                one.m_GameObject.m_Components.Remove(one);
            }
            foreach (GameObject o in all)
            {
                o.m_Destroyed = true;
            }
            foreach (Component c in parts)
            {
                c.m_Destroyed = true;
                if (c is Behaviour b)
                {
                    behaviours.Remove(b);
                    Refresh(b);
                }
            }
            obj.m_Destroyed = true;
        }
    }
}
