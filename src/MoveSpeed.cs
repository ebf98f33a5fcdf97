/// <summary>
/// Returns basics unchanged when invariable; otherwise decrement rates raise or lower it.
/// </summary>
public class MoveSpeed : DecrementPropertyVO
{
    public bool invariable;

    public override float value
    {
        get
        {
            if (this.invariable)
                return this.basics;
            // Example: a rates product of 0.5 gives basics * 1.5.
            float speed = this.basics * (1f - (this.equipRate * this.buffRate * this.skillRate - 1f));
            if (speed <= 0f && speed > -500f)
                speed = 0.4f;
            if (speed < -500f)
                speed = 0.0f;
            return speed;
        }
    }
}
