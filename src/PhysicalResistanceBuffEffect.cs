/// <summary>
/// Buff effect that, on Init, sets physicalResistance to the given value through SetProperty.
/// </summary>
public class PhysicalResistanceBuffEffect : BuffEffect
{
    private float value;

    public PhysicalResistanceBuffEffect(float value)
    {
        this.value = value;
    }

    public override void Init()
    {
        SetProperty("physicalResistance", value, true);
    }
}
