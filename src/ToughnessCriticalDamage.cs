/// <summary>
/// Uses the base multiplicative formula but without the playerRate factor.
/// </summary>
public class ToughnessCriticalDamage : PropertyVO
{
    public override float value
    {
        get
        {
            return this.basics * (1f + this.equipRate) * (1f + this.buffRate) * (1f + this.skillRate) + this.equip + this.buff + this.skill;
        }
    }
}
