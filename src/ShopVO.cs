/// <summary>
/// Serializable shop entry with JsonUtility helpers; level defaults to 1 and id and type to empty
/// strings.
/// </summary>
[System.Serializable]
public class ShopVO
{
    public int level = 1;
    public string id = "";
    public string type = "";
    public string code;
    public int gold;
    public bool sell;

    public static string Parse(ShopVO vo)
    {
        return UnityEngine.JsonUtility.ToJson(vo);
    }

    public static ShopVO Parse(string code)
    {
        return UnityEngine.JsonUtility.FromJson<ShopVO>(code);
    }
}

/// <summary>
/// Wraps a string array in a field so JsonUtility can handle it.
/// </summary>
[System.Serializable]
public class ShopsVO
{
    public string[] list;

}
