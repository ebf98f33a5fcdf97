using System.Numerics;

/// <summary>
/// BigIntegerUtils as extension methods: attack.M(1.5f), hp.Ratio(hpMax), gold.Counting().
/// </summary>
public static class BigIntegerExtensions
{
    /// <summary>
    /// value times rate, whole part (BigIntegerUtils.Multiply).
    /// </summary>
    public static BigInteger M(this BigInteger value, float rate)
    {
        return BigIntegerUtils.Multiply(value, rate);
    }

    public static BigInteger Multiply(this BigInteger value, float rate)
    {
        return BigIntegerUtils.Multiply(value, rate);
    }

    /// <summary>
    /// value / total as a float, 0 when total is 0.
    /// </summary>
    public static float Ratio(this BigInteger value, BigInteger total)
    {
        return BigIntegerUtils.Ratio(value, total);
    }

    /// <summary>
    /// Short text with the scientific mark (BigIntegerUtils.Counting).
    /// </summary>
    public static string Counting(this BigInteger value)
    {
        return BigIntegerUtils.Counting(value);
    }
}
