using UnityEngine;

namespace LanlaVan.Utils
{
    /// <summary>
    /// 贝塞尔曲线工具
    /// </summary>
    public class Bezier
    {
        /// <summary>
        /// 线性贝塞尔曲线
        /// </summary>
        /// <param name="P0">起点</param>
        /// <param name="P1">终点</param>
        /// <param name="t">线性度[0-1]</param>
        /// <returns>该线性度下的点坐标</returns>
        public static Vector3 BezierCurve(Vector3 P0, Vector3 P1, float t)
        {
            // t is not clamped, so values outside 0 to 1 extrapolate along the line.
            return (1 - t) * P0 + P1 * t;
        }

        /// <summary>
        /// 单控制点贝塞尔曲线
        /// </summary>
        /// <param name="P0">起点</param>
        /// <param name="P1">控制点</param>
        /// <param name="P2">终点</param>
        /// <param name="t">线性度[0-1]</param>
        /// <returns>该线性度下的点坐标</returns>
        public static Vector3 BezierCurve(Vector3 P0, Vector3 P1, Vector3 P2, float t)
        {
            float a = (1 - t) * (1 - t);
            float b = t * (1 - t);
            float c = t * t;
            // The quadratic Bernstein weights are (1-t)², 2t(1-t) and t², which sum to 1; at t=0.5
            // they are 0.25, 0.5 and 0.25.
            return P0 * a + 2 * b * P1 + c * P2;
        }

        /// <summary>
        /// 双控制点贝塞尔曲线
        /// </summary>
        /// <param name="P0">起点</param>
        /// <param name="P1">控制点1</param>
        /// <param name="P2">控制点2</param>
        /// <param name="P3">终点</param>
        /// <param name="t">线性度[0-1]</param>
        /// <returns>该线性度下的点坐标</returns>
        public static Vector3 BezierCurve(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, float t)
        {
            float a = (1 - t) * (1 - t) * (1 - t);
            float b = (1 - t) * (1 - t) * t;
            float c = t * t * (1 - t);
            float d = t * t * t;
            // Cubic weights are (1-t)³, 3(1-t)²t, 3t²(1-t) and t³; at t=0.5 they are 0.125, 0.375,
            // 0.375 and 0.125.
            return P0 * a + 3 * b * P1 + 3 * c * P2 + P3 * d;
        }
    }
}
