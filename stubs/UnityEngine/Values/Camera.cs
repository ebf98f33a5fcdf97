// Stand-in for the Unity engine: Camera; world units are screen pixels here, as the game's objects live on a canvas.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static Camera mainCamera;

        /// <summary>The scene's camera tagged MainCamera, made on first use (every scene holds one).</summary>
        public static Camera main
        {
            get
            {
                if (mainCamera == null)
                {
                    GameObject g = new GameObject("Main Camera");
                    g.tag = "MainCamera";
                    mainCamera = g.AddComponent<Camera>();
                }
                return mainCamera;
            }
        }

        /// <summary>The point in screen pixels: the same as the world point (see RectTransformUtility).</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }
    }
}
