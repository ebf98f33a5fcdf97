/*
 * Computes attack as a BigInteger from BigIntegerUtils.Exponential, bigFixedValue and level, then
 * passes it through M with each rate factor before adding flat bonuses.
 */
using System.Numerics;

public class AttackVO : PropertyVO
{
    public float growth;
    /// <summary>
    /// Starts with base 1 and no modifiers, so its value is 1 and leaves baseValue unscaled.
    /// </summary>
    public PropertyVO multiplyAttack = new PropertyVO(1f);

    public override BigInteger bigBasics
    {
        get
        {
            return BigIntegerUtils.Exponential(this.level, (int)((double)this.baseValue * (double)this.multiplyAttack.value), this.growth) + this.bigFixedValue + (BigInteger)this.level;
        }
    }

    public override BigInteger bigValue
    {
        get
        {
            // Factors apply in the order equip, buff, skill, player; flat float bonuses are
            // truncated to int before adding.
            return BigIntegerExtensions.M(BigIntegerExtensions.M(BigIntegerExtensions.M(BigIntegerExtensions.M(this.bigBasics, 1f + this.equipRate), 1f + this.buffRate), 1f + this.skillRate), 1f + this.playerRate) + (BigInteger)(int)this.equip + (BigInteger)(int)this.buff + (BigInteger)(int)this.skill + this.bigEquip;
        }
    }
}
