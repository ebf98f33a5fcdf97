/*
 * Holds a property name, a ratio and a flat count parsed from one string, and turns them into a
 * value based on a role's attack.
 */
using System.Numerics;
public class RatioData
{
    public string property;
    public float ratio;
    public int count;

    /// <summary>
    /// Example: "attack:1.5,20" gives property attack, ratio 1.5 and count 20.
    /// </summary>
    public void SetData(string value)
    {
        var valueA = value.Split(',')[0];
        var valueB = value.Split(',')[1];
        property = valueA.Split(':')[0];
        ratio = float.Parse(valueA.Split(':')[1]);
        count = int.Parse(valueB);
    }

    public BigInteger GetValue(Role role)
    {
        BigInteger attackC = role.property.attack.bigValue;
        return attackC.Multiply(ratio) + (BigInteger)count;
    }



    public RatioData Clone()
    {
        RatioData data = new RatioData();
        data.property = property;
        data.ratio = ratio;
        data.count = count;
        return data;
    }
}
