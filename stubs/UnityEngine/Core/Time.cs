// Stand-in for the Unity engine: Time (game time advanced by Engine.Frame, scaled by timeScale).
namespace UnityEngine
{
    public static class Time
    {
        internal const float frameTime = 1f / 60f;
        internal const float fixedDeltaTime = 0.02f;
        /// <summary>Scaled game time in seconds since the start.</summary>
        internal static double time;
        internal static double fixedTime;

        /// <summary>Seconds of game time in this frame (the fixed step inside FixedUpdate).</summary>
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;
    }
}
