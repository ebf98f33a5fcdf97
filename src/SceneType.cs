/// <summary>
/// Kind of scene a mission opens: a battle, or a farm scene.
/// </summary>
public enum SceneType
{
    BATTLE,
    FARM
}
