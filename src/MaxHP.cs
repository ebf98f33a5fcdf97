/*
 * Computes maximum HP as a BigInteger: an exponential base from level, baseValue and growth plus
 * fixedValue, passed through M with each rate factor, flat bonuses added, and a final M with
 * modulus.
 */
using System.Numerics;

public class MaxHP : PropertyVO
{
    public float growth;

    public override BigInteger bigBasics
    {
        get
        {
            // baseValue and fixedValue truncate toward zero, e.g. 12.9 becomes 12.
            return BigIntegerUtils.Exponential(this.level, (int)this.baseValue, this.growth) + (BigInteger)(int)this.fixedValue;
        }
    }

    public override BigInteger bigValue
    {
        get
        {
            return BigIntegerExtensions.M(BigIntegerExtensions.M(BigIntegerExtensions.M(BigIntegerExtensions.M(BigIntegerExtensions.M(this.bigBasics, 1f + this.equipRate), 1f + this.buffRate), 1f + this.skillRate), 1f + this.playerRate) + this.bigEquip + (BigInteger)(int)this.equip + (BigInteger)(int)this.buff + (BigInteger)(int)this.skill, this.modulus);
        }
    }
}
