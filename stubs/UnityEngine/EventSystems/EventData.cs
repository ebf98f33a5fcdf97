// Stand-in for the Unity engine: the data handed to pointer handlers (nothing in the game reads it).
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }
}
