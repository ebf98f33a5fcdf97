/// <summary>
/// Serializable type declaring no fields, so it serializes to an empty JSON object.
/// </summary>
[System.Serializable]
public class MapVO {


}
