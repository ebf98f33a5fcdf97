/// <summary>
/// Buff effect that, on Init, sets fireResistance to the given value through SetProperty.
/// </summary>
public class FireResistanceBuffEffect : BuffEffect
{
    private float value;

    public FireResistanceBuffEffect(float value)
    {
        this.value = value;
    }

    public override void Init()
    {
        SetProperty("fireResistance", value, true);
    }
}
