// Stand-in for the Unity engine: RectTransform (a UI box: size, pivot, anchors, plain layout math) and RectTransformUtility.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        internal Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        internal Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        internal Vector2 m_Pivot = new Vector2(0.5f, 0.5f);
        internal Vector2 m_SizeDelta;

        internal RectTransform()
        {
        }

        public Vector2 anchorMin
        {
            get { return m_AnchorMin; }
            set { m_AnchorMin = value; }
        }

        public Vector2 anchorMax
        {
            get { return m_AnchorMax; }
            set { m_AnchorMax = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        /// <summary>The x and y of the local position.</summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
            set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        /// <summary>The box in its own space: from minus pivot times size, of the size.</summary>
        public Rect rect
        {
            get { return new Rect(-m_Pivot.x * m_SizeDelta.x, -m_Pivot.y * m_SizeDelta.y, m_SizeDelta.x, m_SizeDelta.y); }
        }

        /// <summary>The lower left corner relative to the anchor point; moving it resizes the box.</summary>
        public Vector2 offsetMin
        {
            get { return new Vector2(m_LocalPosition.x - m_SizeDelta.x * m_Pivot.x, m_LocalPosition.y - m_SizeDelta.y * m_Pivot.y); }
            set
            {
                Vector2 old = offsetMin;
                float dx = value.x - old.x;
                float dy = value.y - old.y;
                m_SizeDelta = new Vector2(m_SizeDelta.x - dx, m_SizeDelta.y - dy);
                m_LocalPosition = new Vector3(m_LocalPosition.x + dx * (1f - m_Pivot.x), m_LocalPosition.y + dy * (1f - m_Pivot.y), m_LocalPosition.z);
            }
        }

        /// <summary>The upper right corner relative to the anchor point; moving it resizes the box.</summary>
        public Vector2 offsetMax
        {
            get { return new Vector2(m_LocalPosition.x + m_SizeDelta.x * (1f - m_Pivot.x), m_LocalPosition.y + m_SizeDelta.y * (1f - m_Pivot.y)); }
            set
            {
                Vector2 old = offsetMax;
                float dx = value.x - old.x;
                float dy = value.y - old.y;
                m_SizeDelta = new Vector2(m_SizeDelta.x + dx, m_SizeDelta.y + dy);
                m_LocalPosition = new Vector3(m_LocalPosition.x + dx * m_Pivot.x, m_LocalPosition.y + dy * m_Pivot.y, m_LocalPosition.z);
            }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point taken as a world point, in the rect's own space.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 p = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, 0f));
            localPoint = new Vector2(p.x, p.y);
            return true;
        }
    }
}
