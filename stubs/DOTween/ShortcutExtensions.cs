// Replacement for DG.Tweening: the DO... shortcuts that tween a Transform's or RectTransform's values.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(target, () => target.position, v => target.position = v, endValue, duration, snapping);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, false);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localScale.y, y =>
            {
                Vector3 s = target.localScale;
                target.localScale = new Vector3(s.x, y, s.z);
            }, endValue, duration);
        }

        /// <summary>Moves the local position from where it is through the waypoints, as a curve (the one path type here).</summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path,
            float duration, PathType pathType, PathMode pathMode)
        {
            // This stub never reads pathType or pathMode: the path is always a Catmull-Rom curve
            // from the current local position through the waypoints, and the target is never
            // turned to face along it as DOTween can.
            return new TweenerCore<Vector3, Path, PathOptions>(target, () => target.localPosition,
                v => target.localPosition = v, new Path(path), new PathOptions(), duration,
                (start, p, o, t) => p.At(start, t));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return To(target, () => target.anchoredPosition.x, x =>
            {
                target.anchoredPosition = new Vector2(x, target.anchoredPosition.y);
            }, endValue, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return new TweenerCore<Vector2, Vector2, bool>(target, () => target.sizeDelta,
                v => target.sizeDelta = v, endValue, false, duration, (s, e, snap, t) => s + (e - s) * t);
        }

        /// <summary>Kills the tweens of this component without completing them; returns how many.</summary>
        public static int DOKill(this Component target)
        {
            return DOTween.Kill(target);
        }

        // The options of a value tween say whether to round it to whole units (snapping).
        private static Tweener To(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter,
            Vector3 endValue, float duration, bool snapping)
        {
            return new TweenerCore<Vector3, Vector3, bool>(target, getter, setter, endValue, snapping, duration,
                (s, e, snap, t) =>
                {
                    Vector3 v = s + (e - s) * t;
                    return snap ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
                });
        }

        private static Tweener To(UnityEngine.Object target, Func<float> getter, Action<float> setter,
            float endValue, float duration)
        {
            return new TweenerCore<float, float, bool>(target, getter, setter, endValue, false, duration,
                (s, e, snap, t) => s + (e - s) * t);
        }
    }
}
