/*
 * Converts between a direction in degrees and points on a plane. AngleDistanceGetPoint reverses
 * Angle: if you measure p1 to p2, then step from p1 by that angle and that distance, you land back
 * on p2.
 */
using UnityEngine;

namespace LanlaVan.Utils
{
    /// <summary>
    /// 工具：
    /// 根据两点坐标计算角度
    /// 根据角度及相对距离计算坐标
    /// </summary>
    public class PlaneUtils
    {
        /// <summary>
        /// 求两点之间的角度，p1为中心点  0-360度
        /// </summary>
        /// <param name="center">是否以360为起点 (-180，180)->(0,360)</param>
        public static float Angle(Vector2 p1, Vector2 p2, bool center = false)
        {
            float distance = p1.x - p2.x;
            // This is the angle of p1 minus p2. For example, p1 (0,0) and p2 (1,0) give 180.
            // Without center the range runs from -180 to 180.
            float angle = Mathf.Atan2(p1.y - p2.y, distance) / Mathf.PI * 180;
            if (center && angle < 0)
            {
                angle += 360;
            }
            // A tiny negative angle shifted by 360 can round to exactly 360, so it is folded back
            // to 0.
            if (angle == 360)
            {
                angle = 0;
            }
            return angle;
        }

        /// <summary>
        /// 角度距离求坐标
        /// </summary>
        public static Vector2 AngleDistanceGetPoint(Vector2 p1, float angle, float leng)
        {
            // Subtracting 180 flips the direction. For example, angle 180 and leng 1 from (0,0)
            // give (1,0).
            float angle2 = (angle - 180) * Mathf.PI / 180;
            float x = leng * Mathf.Cos(angle2);
            float y = leng * Mathf.Sin(angle2);
            return new Vector2(p1.x + x, p1.y + y);
        }
    }
}
