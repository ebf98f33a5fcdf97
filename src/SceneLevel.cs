/// <summary>
/// Grade of a battle scene; saved by name (PlayerPrefs "SceneLevel").
/// </summary>
public enum SceneLevel
{
    COMMON,
    ELITE,
    BOSS
}
