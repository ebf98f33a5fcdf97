/*
 * Carries one damage value, an arbitrary-size integer, with its hurt type.
 */
using System.Numerics;

public class Attack
{
    public BigInteger attack;
    public HurtType type;
}
