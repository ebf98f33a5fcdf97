// Replacement for DG.Tweening: the list of live tweens, ticked each frame by a hidden "[DOTween]" object.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent runner;

        internal static void Add(Tween tween)
        {
            if (runner == null)
            {
                runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
        }

        /// <summary>Reserves room for that many tweens.</summary>
        public static void SetTweensCapacity(int tweenersCapacity, int sequencesCapacity)
        {
            tweens.Capacity = System.Math.Max(tweens.Count, tweenersCapacity + sequencesCapacity);
        }

        public static void PauseAll()
        {
            foreach (Tween t in tweens)
            {
                t.isPlaying = false;
            }
        }

        public static void PlayAll()
        {
            foreach (Tween t in tweens)
            {
                t.isPlaying = true;
            }
        }

        /// <summary>Kills the tweens of that target; returns how many.</summary>
        internal static int Kill(Object target)
        {
            int n = 0;
            foreach (Tween t in tweens)
            {
                if (!t.killed && ReferenceEquals(t.target, target))
                {
                    t.killed = true;
                    n++;
                }
            }
            return n;
        }

        /// <summary>Advances every live tween by one frame; tweens made during it start next frame.</summary>
        internal static void Tick()
        {
            foreach (Tween t in tweens.ToArray())
            {
                t.Update(t.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => t.killed);
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Tick();
        }
    }
}
