// Replacement for DG.Tweening: a tween, which moves one value from its start to its end over the frames.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        public TweenCallback onComplete;

        internal UnityEngine.Object target;
        internal float duration;
        internal float delay;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool isIndependentUpdate;
        internal bool isPlaying = true;
        internal bool killed;

        private bool started;
        private float elapsed;

        internal Tween()
        {
            DOTween.Add(this);
        }

        /// <summary>Reads the start value; runs when the delay is over.</summary>
        internal abstract void Startup();

        /// <summary>Sets the value at eased progress t (0 is the start, 1 the end).</summary>
        internal abstract void Apply(float t);

        /// <summary>Advances the tween by one frame of dt seconds.</summary>
        internal void Update(float dt)
        {
            if (killed || !isPlaying)
            {
                return;
            }
            if (target == null)
            {
                killed = true;
                return;
            }
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f)
                {
                    return;
                }
                dt = -delay;
                delay = 0f;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            elapsed += dt;
            if (duration <= 0f || (loops > 0 && elapsed >= duration * loops))
            {
                bool backAtStart = loopType == LoopType.Yoyo && loops % 2 == 0;
                Apply(backAtStart ? 0f : 1f);
                killed = true;
                if (onComplete != null)
                {
                    try
                    {
                        onComplete();
                    }
                    catch (Exception e)
                    {
                        Debug.LogError("DOTween onComplete: " + e);
                    }
                }
                return;
            }
            if (loops < 0 && elapsed >= 2f * duration)
            {
                elapsed -= 2f * duration;
            }
            int cycle = (int)(elapsed / duration);
            float t = elapsed / duration - cycle;
            if (loopType == LoopType.Yoyo && cycle % 2 == 1)
            {
                t = 1f - t;
            }
            Apply(Evaluate(ease, t));
        }

        private static float Evaluate(Ease ease, float t)
        {
            // Any ease but Linear and InCirc is OutQuad in this stub, unlike DOTween, which has a
            // curve for each ease.
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InCirc:
                    return 1f - (float)Math.Sqrt(1f - t * t);
                default:
                    return t * (2f - t);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }
}
