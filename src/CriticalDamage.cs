/// <summary>
/// Same shape as CriticalChance, but flat points convert at thirty times the rate.
/// </summary>
public class CriticalDamage : PropertyVO
{
    public static float criticalLevel(float value, int level)
    {
        // Example: value 100 at level 10 gives 100 * 0.0001 * 30 = 0.3.
        return (float) ((double) value * ((10.0 / (double) level) / 10000.0) * 30.0);
    }

    public override float value
    {
        get
        {
            return this.equipRate + this.buffRate + this.skillRate + this.basics + CriticalDamage.criticalLevel(this.equip + this.buff + this.skill, this.level) + this.playerRate;
        }
    }
}
