// Stand-in for the Unity engine: a UI ScrollRect holding whether it scrolls each way (nothing scrolls).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
    }
}
