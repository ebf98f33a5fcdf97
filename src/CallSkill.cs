/*
 * A ContinueSkill whose use starts the base duration timer, lets the role keep shooting during it
 * and then calls CallObject, which has an empty body; its properties derive attack, attack speed
 * and critical stats from the role's current property and K values.
 */
using System.Numerics;

public class CallSkill : ContinueSkill
{
    protected override void UseHandle()
    {
        base.UseHandle();
        // Set after base.UseHandle, so ContinueSkill.Loop keeps the shooter's enabledAttack true
        // for the whole duration.
        m_CanShoot = true;
        CallObject();
    }

    #region 属性
    public BigInteger attack { get => BigIntegerUtils.Multiply(role.property.attack.bigValue, K("AttackAdd").value); }
    /// <summary>
    /// Higher AttackSpeedAdd shrinks the value, e.g. 1.2 / (1 + 0.2) = 1.0.
    /// </summary>
    public float attackSpeed { get => role.property.attackSpeed.value / (1 + K("AttackSpeedAdd").value); }
    public float criticalChance { get => role.property.criticalChance.value + K("CriticalChanceAdd").value; }
    public float criticalDamage { get => role.property.criticalDamage.value + K("CriticalDamageAdd").value; }

    #endregion

    /// <summary>
    /// 召唤物
    /// </summary>
    protected void CallObject()
    {
    }
    protected override void ContinueTimeOverHandle()
    {
        base.ContinueTimeOverHandle();
    }
}
