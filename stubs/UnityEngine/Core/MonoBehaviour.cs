// Stand-in for the Unity engine: MonoBehaviour (a game script: coroutines, Invoke, print) and the coroutine yields.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield now, then on each frame after Update as its yields say.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        /// <summary>Stops the coroutine that StartCoroutine returned.</summary>
        public void StopCoroutine(Coroutine routine)
        {
            routine.stack.Clear();
        }

        /// <summary>Calls the method of that name on this script after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>A running routine: a stack of enumerators, the innermost on top (a yielded IEnumerator runs nested).</summary>
    public class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal double resumeAt;
        internal Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool done
        {
            get { return stack.Count == 0; }
        }

        /// <summary>Runs on to the next yield unless still waiting.</summary>
        internal void Step()
        {
            if (Time.time + 1e-6 < resumeAt || (waitFor != null && !waitFor.done))
            {
                return;
            }
            waitFor = null;
            while (stack.Count > 0)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e.ToString());
                    stack.Clear();
                    return;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator inner)
                {
                    stack.Push(inner);
                    continue;
                }
                if (y is WaitForSeconds w)
                {
                    resumeAt = Time.time + w.seconds;
                }
                else if (y is Coroutine other)
                {
                    waitFor = other;
                }
                return;
            }
        }
    }
}
