/*
 * Absorbs damage to the buff's ownRole. A hit below the remaining shield is subtracted from the
 * shield and set to zero. A hit at or above the shield is reduced by it, and the buff is
 * destroyed. Example: shield 300 and hit 500 let 200 through.
 */
using System.Numerics;
using UnityEngine.Events;

public class ShieldBuffEffect : BuffEffect
{
    private BigInteger value = (BigInteger)300;

	public ShieldBuffEffect(BigInteger value)
	{
		this.value = value;
	}

	private void OnSelfHurt(HurtData data)
	{
        if (data.attack < value)
        {
            value -= data.attack;
            data.attack = (BigInteger)0;
        }
        if (data.attack >= value)
        {
            data.attack -= value;
            Destroy();
        }
    }

	public override void Init()
	{
		buff.ownRole.onHurtBody.AddListener(OnSelfHurt);
	}
}
