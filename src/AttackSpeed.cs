/// <summary>
/// Divides basics by one plus all rates summed, so higher rates lower the value.
/// </summary>
public class AttackSpeed : PropertyVO
{
    public override float value
    {
        get
        {
            return this.basics / (1f + this.equipRate + this.buffRate + this.skillRate + this.playerRate);
        }
    }
}
