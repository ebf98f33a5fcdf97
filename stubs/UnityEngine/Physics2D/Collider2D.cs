// Stand-in for the Unity engine: 2D colliders, each an axis-aligned box or a circle in world space.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CapsuleDirection2D
    {
        Vertical,
        Horizontal
    }

    /// <summary>A shape in world space: a circle of radius r, or a box of half sizes hx, hy.</summary>
    internal struct Shape2D
    {
        public float x, y, hx, hy, r;
        public bool circle;
    }

    public class Collider2D : Behaviour
    {
        internal static readonly List<Collider2D> all = new List<Collider2D>();

        // The colliders this one touched at the last step, and the body it was attached to.
        internal readonly HashSet<Collider2D> touching = new HashSet<Collider2D>(ReferenceEqualityComparer.Instance);
        internal Rigidbody2D body;

        public Collider2D()
        {
            all.Add(this);
        }

        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }

        /// <summary>When null, the material of the attached Rigidbody2D is used.</summary>
        public PhysicsMaterial2D sharedMaterial { get; set; }

        /// <summary>The shape in the object's local space (a bare Collider2D is a point).</summary>
        internal virtual Shape2D LocalShape()
        {
            return new Shape2D { x = offset.x, y = offset.y };
        }

        /// <summary>The local shape through the transform: a circle grows with the larger scale, a box becomes the box around its four corners.</summary>
        internal Shape2D WorldShape()
        {
            Shape2D s = LocalShape();
            Vector3 c = transform.TransformPoint(new Vector3(s.x, s.y, 0f));
            var w = new Shape2D { x = c.x, y = c.y, circle = s.circle };
            if (s.circle)
            {
                Vector3 ex = transform.TransformPoint(new Vector3(s.x + s.r, s.y, 0f));
                Vector3 ey = transform.TransformPoint(new Vector3(s.x, s.y + s.r, 0f));
                w.r = Math.Max(Distance(c, ex), Distance(c, ey));
                return w;
            }
            for (int i = 0; i < 4; i++)
            {
                Vector3 p = transform.TransformPoint(new Vector3(s.x + (i < 2 ? s.hx : -s.hx), s.y + (i % 2 == 0 ? s.hy : -s.hy), 0f));
                w.hx = Math.Max(w.hx, Math.Abs(p.x - c.x));
                w.hy = Math.Max(w.hy, Math.Abs(p.y - c.y));
            }
            return w;
        }

        private static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Shape2D LocalShape()
        {
            return new Shape2D { x = offset.x, y = offset.y, r = radius, circle = true };
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Shape2D LocalShape()
        {
            return new Shape2D { x = offset.x, y = offset.y, hx = size.x / 2, hy = size.y / 2 };
        }
    }

    /// <summary>Taken as the box of its size.</summary>
    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(0.5f, 1f);

        internal override Shape2D LocalShape()
        {
            return new Shape2D { x = offset.x, y = offset.y, hx = size.x / 2, hy = size.y / 2 };
        }
    }

    public class Collision2D
    {
        private readonly Rigidbody2D m_Body;

        internal Collision2D(Collider2D other)
        {
            collider = other;
            m_Body = other.body;
        }

        /// <summary>The other object's collider.</summary>
        public Collider2D collider { get; }

        /// <summary>The other object: the one of its Rigidbody2D, else the one of its collider.</summary>
        public GameObject gameObject
        {
            get { return m_Body != null ? m_Body.gameObject : collider.gameObject; }
        }
    }
}
