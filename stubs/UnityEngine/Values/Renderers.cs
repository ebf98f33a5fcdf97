// Stand-in for the Unity engine: renderers and canvas; they hold what they would draw.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; }
    }

    public class LineRenderer : Renderer
    {
        private readonly List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };

        public int positionCount
        {
            get { return positions.Count; }
            set
            {
                positions.RemoveRange(System.Math.Min(value, positions.Count), System.Math.Max(0, positions.Count - value));
                while (positions.Count < value)
                {
                    positions.Add(Vector3.zero);
                }
            }
        }

        /// <summary>An index past the end grows the line to it (the count set in the editor is not here).</summary>
        public void SetPosition(int index, Vector3 position)
        {
            if (index >= positionCount)
            {
                positionCount = index + 1;
            }
            positions[index] = position;
        }
    }

    public class Canvas : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
    }
}
