/// <summary>
/// Active skill.
/// </summary>
public static class ActiveSkill
{
    /// <summary>
    /// 激活光环技能
    /// </summary>
    /// <param name="value"></param>
    /// <typeparam name="T"></typeparam>
    public static void SetActive<T>(this T value) where T : IActiveSkill
    {
        (value as Skill).isActive = true;
    }
}
