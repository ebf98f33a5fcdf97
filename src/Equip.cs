/*
 * Equipment item with a slot number, attribute text and a list of fixed properties. Its
 * explanation methods each hand the work to EquipUtils. Its gold value grows with the player's
 * highest mission progress.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Numerics;

public class Equip : Item
{
    public const int PARTS1 = 1;
    public const int PARTS2 = 2;
    public const int PARTS3 = 3;
    public const int PARTS4 = 4;
    public const int PARTS5 = 5;

    /// <summary>
    /// Equipment grade as stored in Equip.grade, 1 to 5.
    /// </summary>
    public enum EquipGrade
    {
        White = 1,
        Green = 2,
        Blue = 3,
        Purple = 4,
        Orange = 5
    }
    public string attribute = "";
	public List<string> inevitableList;
	public int parts;

	public string InevitableExplain()
	{
		return EquipUtils.InevitableExplain (this);
	}

	public string RandomExplain()
	{
		return EquipUtils.RandomExplain (this);
	}

	public string SkillExplain()
	{
		return EquipUtils.SkillExplain (this);
	}

	public string DifferenceExplain(Equip e)
	{
		return EquipUtils.DifferenceExplain (this, e);
	}

    public BigInteger gold
    {
        get
        {
            // Takes BigIntegerUtils.Exponential over the highest progress with the monster base
            // and growth gold constants, then multiplies it by ten times the grade, so Orange (5)
            // is worth fifty times that amount.
            return BigInteger.Multiply(BigIntegerUtils.Exponential(MonoSingleton<MissionManager>.Instance.highestProgress, Constant.monsterBaseGold, Constant.monsterGrowthGold), grade * 10);
        }
    }
}
