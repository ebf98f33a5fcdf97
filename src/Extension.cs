using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Small helpers used all over the game: language text, the number texts of the tips, chance
/// rolls, level tables and a few UI shortcuts.
/// </summary>
public static class Extension
{
    /// <summary>
    /// The text of a language key in the current language, with "{0}", "{1}"… replaced by the
    /// values in order. An empty string when the key is missing.
    /// </summary>
    public static string L(this string key, params string[] values)
    {
        return LanguageManager.T(LanguageManager.E(key), values);
    }

    /// <summary>
    /// A rate as percent text: the value times factor, up to two decimals, with "%". 0.05f.P()
    /// gives "5%", -0.6f.P(100) gives "-60%".
    /// </summary>
    public static string P(this float value, float factor = 100f)
    {
        return Number((double)value * factor) + "%";
    }

    /// <summary>
    /// A number of a tip, highlighted: its text up to two decimals (2.5f gives "2.5").
    /// </summary>
    public static string T(this float value)
    {
        return Number(value).T();
    }

    public static string T(this int value)
    {
        return value.ToString().T();
    }

    /// <summary>
    /// Highlights a value's text in a tip: red when it holds "-", otherwise green, as Skill.S
    /// shows values.
    /// </summary>
    public static string T(this string text)
    {
        return (text.Contains("-") ? "<color=#ff0000>" : "<color=#00cd00>") + text + "</color>";
    }

    /// <summary>
    /// A chance roll: true with probability pr, so 0 never and 1 (or more) always.
    /// </summary>
    public static bool R(this float pr)
    {
        return pr > 0 && UnityEngine.Random.value <= pr;
    }

    /// <summary>
    /// Sets a level table to the values, one per level from level 1. The old entries are cleared
    /// first, so a skill that sets its table again on each level-up keeps a single copy.
    /// </summary>
    public static void Adds(this List<float> list, params float[] values)
    {
        list.Clear();
        list.AddRange(values);
    }

    /// <summary>
    /// Destroys every child of the transform (at the end of the frame, as Destroy does).
    /// </summary>
    public static void RemoveAll(this Transform transform)
    {
        foreach (Transform child in transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }

    public static void RemoveAll(this GameObject gameObject)
    {
        gameObject.transform.RemoveAll();
    }

    /// <summary>
    /// Sets the width of the rect, keeping its height.
    /// </summary>
    public static void SizeDeltaX(this RectTransform rect, float x)
    {
        rect.sizeDelta = new Vector2(x, rect.sizeDelta.y);
    }

    /// <summary>
    /// Sets the anchored height position of the rect, keeping its x.
    /// </summary>
    public static void AnchoredPositionY(this RectTransform rect, float y)
    {
        rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y);
    }

    /// <summary>
    /// A random point on the bottom edge of the rect, in its local space; z is a random number
    /// between 0 and 1, like Scene.RandomBottom.
    /// </summary>
    public static Vector3 RandomBottom(this RectTransform rect)
    {
        return new Vector3(UnityEngine.Random.Range(rect.rect.min.x, rect.rect.max.x), rect.rect.min.y, UnityEngine.Random.value);
    }

    /// <summary>
    /// A random point in the lower band of the rect, from its bottom edge up to a third of that
    /// edge's height, like Scene.RandomLower.
    /// </summary>
    public static Vector3 RandomLower(this RectTransform rect)
    {
        return new Vector3(UnityEngine.Random.Range(rect.rect.min.x, rect.rect.max.x), UnityEngine.Random.Range(rect.rect.min.y, rect.rect.min.y / 3), UnityEngine.Random.value);
    }

    /// <summary>
    /// Number text up to two decimals, without trailing zeros: 35.000002 gives "35".
    /// </summary>
    private static string Number(double value)
    {
        double rounded = Math.Round(value, 2);
        // -0 would print as "-0".
        return (rounded == 0 ? 0 : rounded).ToString("0.##");
    }
}
