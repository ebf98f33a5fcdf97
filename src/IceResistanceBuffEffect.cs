/// <summary>
/// Buff effect that, on Init, sets iceResistance to the given value through SetProperty.
/// </summary>
public class IceResistanceBuffEffect : BuffEffect
{
    private float value;

    public IceResistanceBuffEffect(float value)
    {
        this.value = value;
    }

    public override void Init()
    {
        SetProperty("iceResistance", value, true);
    }
}
