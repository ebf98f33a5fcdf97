/*
 * Calls the game's number helpers directly inside the shared in-process collection. It covers
 * percent and colour tip formatting, abbreviated big numbers, ratios, growth curves, chance rolls
 * and random index shuffles.
 */
using System.Linq;
using System.Numerics;
using Assets.Scripts.Utils;
using Xunit;

/// <summary>The number rules that skill tips, damage and the growth tables rest on.</summary>
[Collection("Game in this process")]
public class NumberRulesTests
{
    [Fact]
    public void TipTextsShowPercentAndHighlightedValues()
    {
        Assert.Equal("5%", 0.05f.P());
        Assert.Equal("-60%", (-0.6f).P(100));
        // Positive values are wrapped in green and negative ones in red.
        Assert.Equal("<color=#00cd00>2.5</color>", 2.5f.T());
        Assert.StartsWith("<color=#ff0000>", (-3).T());
    }

    [Fact]
    public void BigNumbersCountWithScientificMarksThatParseBack()
    {
        BigIntegerUtils.InitScientificCountingMarking();
        Assert.Equal("999999", new BigInteger(999999).Counting());
        string text = new BigInteger(1234567).Counting();
        // Above 999999 the text keeps three significant digits, so it parses back as 1230000, not
        // 1234567.
        Assert.Equal("1.23e6", text);
        Assert.Equal(1230000f, float.Parse(text, System.Globalization.CultureInfo.InvariantCulture));
    }

    [Fact]
    public void RatioMultiplyAndGrowth()
    {
        Assert.Equal(0.25f, new BigInteger(25).Ratio(100));
        // A zero denominator yields 0 instead of throwing.
        Assert.Equal(0f, new BigInteger(25).Ratio(0));
        Assert.Equal(new BigInteger(10), new BigInteger(100).Multiply(0.1f));
        BigInteger level10 = BigIntegerUtils.Exponential(10, 45, 0.07f);
        Assert.Equal(new BigInteger(88), level10);
        // Growth stays exact in BigInteger far past the range of float.
        Assert.True(BigIntegerUtils.Exponential(2000, 10, 0.5f) > BigInteger.Pow(10, 300));
    }

    [Fact]
    public void ChanceRollsNeverAtZeroAlwaysAtOne()
    {
        Assert.DoesNotContain(Enumerable.Range(0, 200), i => 0f.R());
        Assert.All(Enumerable.Range(0, 200), i => Assert.True(1f.R()));
    }

    [Fact]
    public void RandomIndexesAreEachIndexOnce()
    {
        int[] picks = NumberUtils.GetIndexRandomNum(0, 9);
        // Both bounds are inclusive, so 0 to 9 gives ten distinct indexes.
        Assert.Equal(Enumerable.Range(0, 10), picks.OrderBy(i => i));
        Assert.NotEqual(NumberUtils.GetGuid(), NumberUtils.GetGuid());
    }
}
