// Stand-in for the Unity engine: Rigidbody2D, a body that Physics2D.Simulate moves by its velocity each fixed step.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class PhysicsMaterial2D : Object
    {
        public float friction { get; set; } = 0.4f;
        public float bounciness { get; set; }
    }

    public class Rigidbody2D : Component
    {
        internal static readonly List<Rigidbody2D> all = new List<Rigidbody2D>();

        // Forces added since the last step, applied over the next one.
        private Vector2 m_Force;

        public Rigidbody2D()
        {
            all.Add(this);
        }

        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public float gravityScale { get; set; } = 1f;

        /// <summary>A kinematic body moves by its velocity only: no gravity, forces or bounces.</summary>
        public bool isKinematic { get; set; }

        /// <summary>A field, so that a placeholder's body gets a blank material as the prefab would have one.</summary>
        public PhysicsMaterial2D sharedMaterial;

        /// <summary>An impulse changes the velocity at once; a force acts over the next step.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (isKinematic)
            {
                return;
            }
            if (mode == ForceMode2D.Impulse)
            {
                velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
            }
            else
            {
                m_Force = new Vector2(m_Force.x + force.x, m_Force.y + force.y);
            }
        }

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                float ax = m_Force.x / mass + Physics2D.gravity.x * gravityScale;
                float ay = m_Force.y / mass + Physics2D.gravity.y * gravityScale;
                velocity = new Vector2(velocity.x + ax * dt, velocity.y + ay * dt);
            }
            m_Force = new Vector2(0f, 0f);
            Move(velocity.x * dt, velocity.y * dt);
        }

        internal void Move(float dx, float dy)
        {
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x + dx, p.y + dy, p.z);
        }
    }
}
