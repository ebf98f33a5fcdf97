/*
 * Adds a rate modifier to the suffering role's missAttack property until the effect is destroyed.
 */
using UnityEngine;

public class MissBuffEffect : BuffEffect
{
    private float miss = 0.2f;
    public MissBuffEffect(float miss)
    {
        this.miss = miss;
    }
    public override void Init()
    {
        SetProperty("missAttack", miss, true);
    }
}
