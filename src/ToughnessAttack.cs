/// <summary>
/// Adds rates directly as flat amounts instead of multiplying, and leaves out playerRate.
/// </summary>
public class ToughnessAttack : PropertyVO
{
    public override float value
    {
        get
        {
            return this.basics + this.equipRate + this.buffRate + this.skillRate + this.equip + this.buff + this.skill;
        }
    }
}
