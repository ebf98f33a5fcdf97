/// <summary>
/// Serializable wrapper keeping a string array under list, the shape JsonUtility needs for arrays.
/// </summary>
[System.Serializable]
public class SkillControllerVO
{
    public string[] list;
}
