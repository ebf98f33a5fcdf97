// Replacement for DG.Tweening: a path through waypoints, and the (empty) options of a path tween.
using System;
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
        internal readonly Vector3[] wps;

        internal Path(Vector3[] waypoints)
        {
            wps = waypoints;
        }

        /// <summary>The point at progress t along the path from start through the waypoints, at even speed.</summary>
        internal Vector3 At(Vector3 start, float t)
        {
            Vector3[] p = new Vector3[wps.Length + 1];
            p[0] = start;
            Array.Copy(wps, 0, p, 1, wps.Length);
            float total = 0f;
            for (int i = 1; i < p.Length; i++)
            {
                total += Vector3.Distance(p[i - 1], p[i]);
            }
            float left = t * total;
            for (int i = 1; i < p.Length; i++)
            {
                float len = Vector3.Distance(p[i - 1], p[i]);
                if (len <= 0f || (left > len && i < p.Length - 1))
                {
                    left -= len;
                    continue;
                }
                float u = Math.Min(left / len, 1f);
                Vector3 a = p[Math.Max(i - 2, 0)];
                Vector3 b = p[i - 1];
                Vector3 c = p[i];
                Vector3 d = p[Math.Min(i + 1, p.Length - 1)];
                // Catmull-Rom through b and c, shaped by their neighbours a and d.
                return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u)
                    + (3f * b - a - 3f * c + d) * (u * u * u));
            }
            return p[p.Length - 1];
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>Options of a path tween; orientation is not done here, so it holds nothing.</summary>
    public struct PathOptions
    {
    }
}
