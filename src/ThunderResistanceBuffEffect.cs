/// <summary>
/// Buff effect that, on Init, sets thunderResistance to the given value through SetProperty.
/// </summary>
public class ThunderResistanceBuffEffect : BuffEffect
{
    private float value;

    public ThunderResistanceBuffEffect(float value)
    {
        this.value = value;
    }

    public override void Init()
    {
        SetProperty("thunderResistance", value, true);
    }
}
