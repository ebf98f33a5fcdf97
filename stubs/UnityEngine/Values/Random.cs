// Stand-in for the Unity engine: Random, one shared generator.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random rng = new System.Random();

        /// <summary>A float in 0..1, both ends included.</summary>
        public static float value { get { return (float)(rng.Next() / (double)(int.MaxValue - 1)); } }

        /// <summary>A float from min to max, both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>An int from min up to but not including max (min when they are equal; in (max, min] when max is below min).</summary>
        public static int Range(int min, int max)
        {
            return min + (int)(rng.NextDouble() * ((long)max - min));
        }
    }
}
