/// <summary>
/// 球数据类
/// </summary>
public class BallData
{
    /// <summary>
    /// Plain data holder; every field starts empty, zero or null, so a new instance has no stats
    /// and no buff until it is filled.
    /// </summary>
    public string id = "";
    public string name = "";
    public string notes = "";

    public int life = 0;
    public float attack = 0;
    public float criticalChance = 0;
    public float criticalDamage = 0;
    public float bounciness = 0;
    public BuffData buffData = null;
}
