using System;
using System.Collections.Generic;
using System.Numerics;

/// <summary>
/// The big numbers of the game (hit points, attack, gold, experience): the level growth curves,
/// scaling by a float rate, ratios and their short text.
/// </summary>
public static class BigIntegerUtils
{
    /// <summary>
    /// Rates in Multiply count to six decimals.
    /// </summary>
    private const double RateScale = 1000000;
    /// <summary>
    /// Counting writes numbers below 10^PlainDigits in full.
    /// </summary>
    private const int PlainDigits = 6;
    private static readonly List<BigInteger> powers = new List<BigInteger>();
    private static readonly List<string> marks = new List<string>();

    /// <summary>
    /// The growth curve of a level: baseValue * (1 + growth)^level, whole part. Level 0 gives
    /// baseValue; (10, 45, 0.07f) gives 88. The rate is read as written (0.07f as 0.07).
    /// </summary>
    public static BigInteger Exponential(int level, int baseValue, float growth)
    {
        double rate = 1 + (double)(decimal)growth;
        double value = baseValue * Math.Pow(rate, level);
        if (!double.IsInfinity(value))
        {
            return new BigInteger(value);
        }
        // Past double's range: the first digits from the logarithm, then a power of ten.
        double log = Math.Log10(Math.Abs((double)baseValue)) + level * Math.Log10(rate);
        int shift = (int)log - 15;
        BigInteger big = new BigInteger(Math.Pow(10, log - shift)) * BigInteger.Pow(10, shift);
        return value < 0 ? -big : big;
    }

    /// <summary>
    /// value times rate, whole part (toward zero). The rate counts to six decimals, so 0.1f
    /// takes a tenth exactly and 1f keeps the value.
    /// </summary>
    public static BigInteger Multiply(BigInteger value, float rate)
    {
        return value * new BigInteger(Math.Round(rate * RateScale)) / new BigInteger(RateScale);
    }

    /// <summary>
    /// value / total as a float (hp over max hp for the bars); 0 when total is 0.
    /// </summary>
    public static float Ratio(BigInteger value, BigInteger total)
    {
        if (total.IsZero)
        {
            return 0;
        }
        // Numbers past double's range are shifted down together first.
        int shift = (int)Math.Max(value.GetBitLength(), total.GetBitLength()) - 1000;
        if (shift > 0)
        {
            value >>= shift;
            total >>= shift;
        }
        return (float)((double)value / (double)total);
    }

    /// <summary>
    /// Short text of a big number: in full below a million, else three digits and the scientific
    /// mark of its power of ten, the rest dropped: 1234567 gives "1.23e6", 5000000 gives "5e6".
    /// The text reads back with float.Parse (equipment codes store it).
    /// </summary>
    public static string Counting(BigInteger value)
    {
        if (powers.Count == 0)
        {
            InitScientificCountingMarking();
        }
        BigInteger size = BigInteger.Abs(value);
        if (size < powers[PlainDigits])
        {
            return value.ToString();
        }
        while (powers[powers.Count - 1] <= size)
        {
            AddMark();
        }
        int k = powers.Count - 1;
        while (powers[k] > size)
        {
            k--;
        }
        double digits = (double)(size / powers[k - 2]) / 100;
        return (value.Sign < 0 ? "-" : "") + digits.ToString("0.##") + marks[k];
    }

    /// <summary>
    /// Sets up the marks of Counting: each power of ten 10^k with its mark "e" + k, for every k
    /// that a float holds (to 10^38). Counting adds more when a number is larger.
    /// </summary>
    public static void InitScientificCountingMarking()
    {
        powers.Clear();
        marks.Clear();
        while (powers.Count <= 38)
        {
            AddMark();
        }
    }

    private static void AddMark()
    {
        int k = powers.Count;
        powers.Add(k == 0 ? BigInteger.One : powers[k - 1] * 10);
        marks.Add("e" + k);
    }
}
