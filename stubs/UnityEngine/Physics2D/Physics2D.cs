// Stand-in for the Unity engine: Physics2D, the overlap queries and the fixed step that moves bodies and raises the contact messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static Vector2 gravity = new Vector2(0f, -9.81f);

        // The layer pairs that do not touch (the project's layer collision matrix).
        private static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignored.Add((layer1, layer2));
            ignored.Add((layer2, layer1));
        }

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            return Overlap(new Shape2D { x = point.x, y = point.y, r = radius, circle = true }, layerMask);
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            Collider2D[] found = OverlapCircleAll(point, radius, layerMask);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>The box is taken unrotated: angle is not applied.</summary>
        public static Collider2D[] OverlapBoxAll(Vector2 point, Vector2 size, float angle, int layerMask = DefaultRaycastLayers)
        {
            return Overlap(new Shape2D { x = point.x, y = point.y, hx = size.x / 2, hy = size.y / 2 }, layerMask);
        }

        /// <summary>The capsule is taken as the unrotated box of its size.</summary>
        public static Collider2D[] OverlapCapsuleAll(Vector2 point, Vector2 size, CapsuleDirection2D direction, float angle, int layerMask = DefaultRaycastLayers)
        {
            return OverlapBoxAll(point, size, angle, layerMask);
        }

        private static Collider2D[] Overlap(Shape2D area, int layerMask)
        {
            var found = new List<Collider2D>();
            foreach (Collider2D c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && Touch(area, c.WorldShape(), out _, out _, out _))
                {
                    found.Add(c);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// One fixed step: bodies move by their velocity (dynamic ones after gravity and forces),
        /// then each pair of touching colliders with a body among them raises OnTriggerEnter2D /
        /// Stay2D on both objects if either is a trigger, else OnCollisionEnter2D / Stay2D (solid
        /// pairs need a dynamic body, which bounces off by the larger bounciness of the two). Pairs
        /// that stopped touching raise Exit2D.
        /// </summary>
        internal static void Simulate(float dt)
        {
            Rigidbody2D.all.RemoveAll(b => b == null);
            var bodies = new Dictionary<Transform, Rigidbody2D>(ReferenceEqualityComparer.Instance);
            foreach (Rigidbody2D b in Rigidbody2D.all.ToArray())
            {
                if (b.gameObject != null && b.gameObject.activeInHierarchy)
                {
                    b.Step(dt);
                    bodies[b.transform] = b;
                }
            }

            List<Collider2D> live = Live();
            var shapes = new Shape2D[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                Collider2D c = live[i];
                c.body = null;
                for (Transform t = c.transform; t != null && c.body == null; t = t.parent)
                {
                    bodies.TryGetValue(t, out c.body);
                }
                shapes[i] = c.WorldShape();
            }

            var now = new List<(Collider2D a, Collider2D b)>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i], b = live[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (a.body == b.body || (!trigger && !Dynamic(a.body) && !Dynamic(b.body)) || ignored.Contains((a.gameObject.layer, b.gameObject.layer)))
                    {
                        continue;
                    }
                    if (Touch(shapes[i], shapes[j], out float nx, out float ny, out float depth))
                    {
                        if (!trigger)
                        {
                            Bounce(a, b, nx, ny, depth);
                        }
                        now.Add((a, b));
                    }
                }
            }

            var phase = new List<bool>();
            foreach (var (a, b) in now)
            {
                phase.Add(a.touching.Remove(b));
                b.touching.Remove(a);
            }
            foreach (Collider2D c in Collider2D.all.ToArray())
            {
                foreach (Collider2D other in new List<Collider2D>(c.touching))
                {
                    Raise(c, other, "Exit2D");
                }
                c.touching.Clear();
            }
            foreach (var (a, b) in now)
            {
                a.touching.Add(b);
                b.touching.Add(a);
            }
            for (int i = 0; i < now.Count; i++)
            {
                string name = phase[i] ? "Stay2D" : "Enter2D";
                Raise(now[i].a, now[i].b, name);
                Raise(now[i].b, now[i].a, name);
            }
            Collider2D.all.RemoveAll(c => c == null);
        }

        private static List<Collider2D> Live()
        {
            var live = new List<Collider2D>();
            foreach (Collider2D c in Collider2D.all)
            {
                if (c != null && c.gameObject != null && c.enabled && c.gameObject.activeInHierarchy)
                {
                    live.Add(c);
                }
            }
            return live;
        }

        private static bool Dynamic(Rigidbody2D body)
        {
            return body != null && !body.isKinematic;
        }

        /// <summary>Sends OnTrigger{phase} with the other collider, or OnCollision{phase} with a Collision2D, to the receiver's object (SendMessage skips an inactive one).</summary>
        private static void Raise(Collider2D receiver, Collider2D other, string phase)
        {
            if (receiver == null)
            {
                return;
            }
            if (receiver.isTrigger || other.isTrigger)
            {
                receiver.gameObject.SendMessage("OnTrigger" + phase, other, SendMessageOptions.DontRequireReceiver);
            }
            else
            {
                receiver.gameObject.SendMessage("OnCollision" + phase, new Collision2D(other), SendMessageOptions.DontRequireReceiver);
            }
        }

        /// <summary>
        /// Pushes the dynamic bodies of a solid pair apart along the normal n (from a to b), and
        /// if they move toward each other, sends them back along n by the larger bounciness.
        /// </summary>
        private static void Bounce(Collider2D a, Collider2D b, float nx, float ny, float depth)
        {
            Rigidbody2D ra = Dynamic(a.body) ? a.body : null;
            Rigidbody2D rb = Dynamic(b.body) ? b.body : null;
            float ia = ra != null ? 1f / ra.mass : 0f;
            float ib = rb != null ? 1f / rb.mass : 0f;
            Vector2 va = a.body != null ? a.body.velocity : new Vector2(0f, 0f);
            Vector2 vb = b.body != null ? b.body.velocity : new Vector2(0f, 0f);
            float approach = (vb.x - va.x) * nx + (vb.y - va.y) * ny;
            float e = Math.Max(Bounciness(a), Bounciness(b));
            float j = approach < 0 ? -(1f + e) * approach / (ia + ib) : 0f;
            if (ra != null)
            {
                ra.velocity = new Vector2(va.x - j * ia * nx, va.y - j * ia * ny);
                ra.Move(-nx * depth * ia / (ia + ib), -ny * depth * ia / (ia + ib));
            }
            if (rb != null)
            {
                rb.velocity = new Vector2(vb.x + j * ib * nx, vb.y + j * ib * ny);
                rb.Move(nx * depth * ib / (ia + ib), ny * depth * ib / (ia + ib));
            }
        }

        private static float Bounciness(Collider2D c)
        {
            PhysicsMaterial2D m = c.sharedMaterial != null ? c.sharedMaterial : c.body != null ? c.body.sharedMaterial : null;
            return m != null ? m.bounciness : 0f;
        }

        /// <summary>Whether two shapes overlap; if so, the normal (nx, ny) from a to b and the depth to part them.</summary>
        internal static bool Touch(Shape2D a, Shape2D b, out float nx, out float ny, out float depth)
        {
            float dx = b.x - a.x, dy = b.y - a.y;
            if (a.circle && b.circle)
            {
                float d = (float)Math.Sqrt(dx * dx + dy * dy);
                nx = d > 0 ? dx / d : 0f;
                ny = d > 0 ? dy / d : 1f;
                depth = a.r + b.r - d;
                return depth > 0;
            }
            if (a.circle)
            {
                bool t = Touch(b, a, out nx, out ny, out depth);
                nx = -nx;
                ny = -ny;
                return t;
            }
            if (b.circle)
            {
                // From the point of the box nearest the circle's centre; a centre inside the box
                // leaves by the nearer side.
                float px = Math.Clamp(b.x, a.x - a.hx, a.x + a.hx) - b.x;
                float py = Math.Clamp(b.y, a.y - a.hy, a.y + a.hy) - b.y;
                float d = (float)Math.Sqrt(px * px + py * py);
                if (d > 0)
                {
                    nx = -px / d;
                    ny = -py / d;
                    depth = b.r - d;
                    return depth > 0;
                }
                return Boxes(a.hx + b.r - Math.Abs(dx), a.hy + b.r - Math.Abs(dy), dx, dy, out nx, out ny, out depth);
            }
            return Boxes(a.hx + b.hx - Math.Abs(dx), a.hy + b.hy - Math.Abs(dy), dx, dy, out nx, out ny, out depth);
        }

        /// <summary>Boxes overlapping by ox and oy part along the axis of the smaller overlap.</summary>
        private static bool Boxes(float ox, float oy, float dx, float dy, out float nx, out float ny, out float depth)
        {
            bool alongX = ox < oy;
            nx = alongX ? (dx < 0 ? -1f : 1f) : 0f;
            ny = alongX ? 0f : (dy < 0 ? -1f : 1f);
            depth = alongX ? ox : oy;
            return ox > 0 && oy > 0;
        }
    }
}
