// Stand-in for the Unity engine: Graphic and MaskableGraphic, the colour and material of a UI element (nothing is drawn).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
        public Material material { get; set; }

        /// <summary>The engine redraws with the new material; here nothing is drawn.</summary>
        public void SetMaterialDirty()
        {
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }
}
