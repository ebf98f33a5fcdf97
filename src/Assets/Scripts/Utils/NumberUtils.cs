using System;

namespace Assets.Scripts.Utils
{
    /// <summary>
    /// Unique ids and random orders of indexes.
    /// </summary>
    public static class NumberUtils
    {
        /// <summary>
        /// A new unique id: the number made of a new Guid's first eight bytes, as digits only,
        /// so it is safe inside the ',' ';' '_' separated codes.
        /// </summary>
        public static string GetGuid()
        {
            return BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 0).ToString();
        }

        /// <summary>
        /// A new unique id of 16 hex digits, from a new Guid (the account id).
        /// </summary>
        public static string GuidTo16String()
        {
            return BitConverter.ToUInt64(Guid.NewGuid().ToByteArray(), 8).ToString("x16");
        }

        /// <summary>
        /// Every index from min to max (both included) once, in random order; the first n
        /// entries are n distinct random picks. Empty when max is below min.
        /// </summary>
        public static int[] GetIndexRandomNum(int min, int max)
        {
            int[] result = new int[Math.Max(0, max - min + 1)];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = min + i;
            }
            for (int i = result.Length - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                int t = result[i];
                result[i] = result[j];
                result[j] = t;
            }
            return result;
        }
    }
}
