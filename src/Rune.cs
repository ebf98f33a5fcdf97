/// <summary>
/// 符文
/// </summary>
public class Rune : Item
{
    /// <summary>
    /// Slot number, one of PARTS1 to PARTS3.
    /// </summary>
    public int parts;

    /// <summary>
    /// 必定属性
    /// </summary>
    /// <returns></returns>
    public string InevitableExplain()
    {
        return RuneUtils.GetInevitableExplain(this);
    }
    
    /// <summary>
    /// 随机属性
    /// </summary>
    /// <returns></returns>
    public string RandomExplain()
    {
        return RuneUtils.GetRandomExplain(this);
    }

    /// <summary>
    /// 差异属性
    /// </summary>
    /// <returns></returns>
    public string DifferenceExplain(Rune r)
    {
        return RuneUtils.GetDifferenceExplain(this, r);
    }

    /// <summary>
    /// Skill id shown as a heading by GetInevitableExplain when not empty.
    /// </summary>
    public string attribute = "";

    /// <summary>
    /// 部位:头
    /// </summary>
    public  const int PARTS1 = 1;

    /// <summary>
    /// 部位:饰品
    /// </summary>
    public const int PARTS2 = 2;

    /// <summary>
    /// 部位:护符
    /// </summary>
    public const int PARTS3 = 3;
}
