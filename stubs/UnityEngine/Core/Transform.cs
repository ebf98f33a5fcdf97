// Stand-in for the Unity engine: Transform (the tree of objects, and positions, rotations and scales through the parents).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = new Quaternion(0f, 0f, 0f, 1f);
        internal Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

        internal Transform()
        {
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform p)
        {
            SetParent(p, true);
        }

        /// <summary>worldPositionStays keeps the world position, rotation and scale; else the local ones are kept.</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if ((object)p == (object)m_Parent)
            {
                return;
            }
            for (Transform t = p; (object)t != null; t = t.m_Parent)
            {
                if ((object)t == (object)this)
                {
                    // As the engine does: an object can't be put under itself or its own children.
                    Debug.LogError("Cannot set " + m_GameObject.m_Name + " as a parent of itself or of its children");
                    return;
                }
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = lossyScale;
            if ((object)m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = p;
            if ((object)p != null)
            {
                p.m_Children.Add(this);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = (object)p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.RefreshTree(m_GameObject);
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 position
        {
            get { return (object)m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = (object)m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Quaternion rotation
        {
            get { return (object)m_Parent == null ? m_LocalRotation : Rot.Mul(m_Parent.rotation, m_LocalRotation); }
            set { m_LocalRotation = (object)m_Parent == null ? value : Rot.Mul(Rot.Inverse(m_Parent.rotation), value); }
        }

        public Vector3 eulerAngles
        {
            get { return Rot.ToEuler(rotation); }
            set { rotation = Rot.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return Rot.ToEuler(m_LocalRotation); }
            set { m_LocalRotation = Rot.Euler(value); }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        internal Vector3 lossyScale
        {
            get
            {
                if ((object)m_Parent == null)
                {
                    return m_LocalScale;
                }
                Vector3 p = m_Parent.lossyScale;
                return new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            }
        }

        /// <summary>The object's local y axis in world space; setting it turns the object so its y axis points that way.</summary>
        public Vector3 up
        {
            get { return Rot.Apply(rotation, new Vector3(0f, 1f, 0f)); }
            set { rotation = Rot.FromTo(new Vector3(0f, 1f, 0f), value); }
        }

        /// <summary>A point in this object's space to world space.</summary>
        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 s = new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
            Vector3 v = Rot.Apply(m_LocalRotation, s) + m_LocalPosition;
            return (object)m_Parent == null ? v : m_Parent.TransformPoint(v);
        }

        /// <summary>A world point to this object's space.</summary>
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = (object)m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            v = Rot.Apply(Rot.Inverse(m_LocalRotation), v - m_LocalPosition);
            return new Vector3(Div(v.x, m_LocalScale.x), Div(v.y, m_LocalScale.y), Div(v.z, m_LocalScale.z));
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position = position + Rot.Apply(rotation, translation);
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        /// <summary>Turns by the euler angles (degrees) about the object's own axes.</summary>
        public void Rotate(Vector3 eulers)
        {
            m_LocalRotation = Rot.Mul(m_LocalRotation, Rot.Euler(eulers));
        }

        /// <summary>Turns the object's position and rotation by angle degrees about the axis through point.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Rot.AngleAxis(angle, axis);
            position = point + Rot.Apply(q, position - point);
            rotation = Rot.Mul(q, rotation);
        }

        /// <summary>Points the object's forward (z) axis at the world point, keeping its up near world up.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.x != 0f || d.y != 0f || d.z != 0f)
            {
                rotation = Rot.Look(d);
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        /// <summary>The child by name, or by a path of names split by '/'; on a placeholder a missing one is added.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = null;
                foreach (Transform c in t.m_Children)
                {
                    if (c.m_GameObject.m_Name == part)
                    {
                        next = c;
                        break;
                    }
                }
                if ((object)next == null && t.m_GameObject.isPlaceholder)
                {
                    next = Placeholder.Child(t, part);
                }
                if ((object)next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public void SetAsFirstSibling()
        {
            if ((object)m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
                m_Parent.m_Children.Insert(0, this);
            }
        }

        /// <summary>The children as they are when the loop starts.</summary>
        public IEnumerator GetEnumerator()
        {
            return m_Children.ToArray().GetEnumerator();
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }
    }
}
