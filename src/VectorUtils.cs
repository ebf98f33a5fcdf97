using System.Globalization;
using UnityEngine;

public class VectorUtils {


    /// <summary>
    /// Reads "x,y" with float.Parse using the invariant culture, so the decimal separator is '.';
    /// fewer than two parts throw.
    /// </summary>
    public static Vector2 Parse2(string value)
    {
        var fs = value.Split(',');
        return new Vector2(float.Parse(fs[0], CultureInfo.InvariantCulture), float.Parse(fs[1], CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Output goes through the invariant culture, so strings written here parse back under
    /// any culture.
    /// </summary>
    public static string Parse2(Vector2 value)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0},{1}", value.x, value.y);
    }

    public static Vector3 Parse3(string value)
    {
        var fs = value.Split(',');
        return new Vector3(float.Parse(fs[0], CultureInfo.InvariantCulture), float.Parse(fs[1], CultureInfo.InvariantCulture), float.Parse(fs[2], CultureInfo.InvariantCulture));
    }

    public static string Parse3(Vector3 value)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", value.x, value.y, value.z);
    }

}
