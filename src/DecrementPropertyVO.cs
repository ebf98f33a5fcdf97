/*
 * Stacks reductions multiplicatively: each rate starts at 1 and Change scales it by (1 - v) or
 * undoes that.
 */
using System.Reflection;

public class DecrementPropertyVO : PropertyVO
{
    public float equipRate = 1f;
    public float buffRate = 1f;
    public float skillRate = 1f;

    public override void Change(string p, float v, bool rate, bool add)
    {
        FieldInfo field = GetType().GetField(p + (rate ? "Rate" : ""));
        float num = (float)field.GetValue(this);
        // Dividing by (1 - v) exactly reverses an earlier add with the same v.
        if (add)
            field.SetValue(this, (float) ((double) num * (1.0 - (double) v)));
        else
            field.SetValue(this, (float) ((double) num / (1.0 - (double) v)));
    }

    public override float value
    {
        get
        {
            // Example: equipRate 0.8, other rates 1, baseValue 0 and playerRate 0 give 1 - 0.8 =
            // 0.2.
            return (float) (1.0 - (double) this.equipRate * (double) this.buffRate * (double) this.skillRate * (1.0 - (double) this.baseValue) * (1.0 - (double) this.playerRate));
        }
    }
}
