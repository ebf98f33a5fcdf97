// Stand-in for the Unity engine: the rotation arithmetic that Transform uses (quaternions, euler angles in degrees).
using System;

namespace UnityEngine
{
    internal static class Rot
    {
        private const float Deg = (float)(Math.PI / 180.0);

        internal static Quaternion Mul(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (n == 0f)
            {
                return new Quaternion(0f, 0f, 0f, 1f);
            }
            return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        /// <summary>The vector turned by the rotation.</summary>
        internal static Vector3 Apply(Quaternion q, Vector3 v)
        {
            Quaternion r = Mul(Mul(q, new Quaternion(v.x, v.y, v.z, 0f)), Inverse(q));
            return new Vector3(r.x, r.y, r.z);
        }

        internal static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float len = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            if (len == 0f)
            {
                return new Quaternion(0f, 0f, 0f, 1f);
            }
            float h = angle * Deg / 2f;
            float s = (float)Math.Sin(h) / len;
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
        }

        /// <summary>Turns about z, then x, then y, as the engine applies euler angles.</summary>
        internal static Quaternion Euler(Vector3 e)
        {
            Quaternion qx = AngleAxis(e.x, new Vector3(1f, 0f, 0f));
            Quaternion qy = AngleAxis(e.y, new Vector3(0f, 1f, 0f));
            Quaternion qz = AngleAxis(e.z, new Vector3(0f, 0f, 1f));
            return Mul(qy, Mul(qx, qz));
        }

        /// <summary>Euler angles in degrees from 0 to 360, the inverse of Euler.</summary>
        internal static Vector3 ToEuler(Quaternion q)
        {
            float sx = 2f * (q.w * q.x - q.y * q.z);
            sx = Math.Max(-1f, Math.Min(1f, sx));
            float x = (float)Math.Asin(sx);
            float y = (float)Math.Atan2(2f * (q.w * q.y + q.x * q.z), 1f - 2f * (q.x * q.x + q.y * q.y));
            float z = (float)Math.Atan2(2f * (q.w * q.z + q.x * q.y), 1f - 2f * (q.x * q.x + q.z * q.z));
            return new Vector3(Wrap(x / Deg), Wrap(y / Deg), Wrap(z / Deg));
        }

        /// <summary>The shortest turn that takes direction a to direction b.</summary>
        internal static Quaternion FromTo(Vector3 a, Vector3 b)
        {
            Vector3 c = new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z;
            float la = (float)Math.Sqrt(a.x * a.x + a.y * a.y + a.z * a.z);
            float lb = (float)Math.Sqrt(b.x * b.x + b.y * b.y + b.z * b.z);
            if (la == 0f || lb == 0f)
            {
                return new Quaternion(0f, 0f, 0f, 1f);
            }
            float w = la * lb + dot;
            if (w < 1e-6f * la * lb)
            {
                // Opposite directions: half a turn about any axis square to a.
                c = Math.Abs(a.x) > Math.Abs(a.z) ? new Vector3(-a.y, a.x, 0f) : new Vector3(0f, -a.z, a.y);
                w = 0f;
            }
            float n = (float)Math.Sqrt(c.x * c.x + c.y * c.y + c.z * c.z + w * w);
            return new Quaternion(c.x / n, c.y / n, c.z / n, w / n);
        }

        /// <summary>The rotation whose forward (z) axis points along d with its up as near world up as it can be.</summary>
        internal static Quaternion Look(Vector3 d)
        {
            Quaternion turn = FromTo(new Vector3(0f, 0f, 1f), d);
            Vector3 up = Apply(turn, new Vector3(0f, 1f, 0f));
            // Project world up onto the plane square to d, then turn about d to bring the up axis there.
            float dd = d.x * d.x + d.y * d.y + d.z * d.z;
            Vector3 want = new Vector3(-d.y * d.x / dd, 1f - d.y * d.y / dd, -d.y * d.z / dd);
            if (want.x * want.x + want.y * want.y + want.z * want.z < 1e-8f)
            {
                return turn;
            }
            Vector3 c = new Vector3(up.y * want.z - up.z * want.y, up.z * want.x - up.x * want.z, up.x * want.y - up.y * want.x);
            float sin = (c.x * d.x + c.y * d.y + c.z * d.z) / (float)Math.Sqrt(dd);
            float cos = up.x * want.x + up.y * want.y + up.z * want.z;
            return Mul(AngleAxis((float)Math.Atan2(sin, cos) / Deg, d), turn);
        }

        private static float Wrap(float a)
        {
            a %= 360f;
            return a < 0f ? a + 360f : a;
        }
    }
}
