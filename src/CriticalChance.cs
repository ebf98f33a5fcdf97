/// <summary>
/// Adds all rates and basics, plus flat equip, buff and skill points converted by level.
/// </summary>
public class CriticalChance : PropertyVO
{
    public static float criticalLevel(float value, int level)
    {
        // Example: value 100 at level 10 gives 10/10/10000*100 = 0.01.
        return 10f / (float)level / 10000f * value;
    }

    public override float value
    {
        get
        {
            return this.equipRate + this.buffRate + this.skillRate + this.basics + CriticalChance.criticalLevel(this.equip + this.buff + this.skill, this.level) + this.playerRate;
        }
    }
}
