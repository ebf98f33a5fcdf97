/*
 * Replaces the base trigger's virtual Use with an override that performs no action.
 */
using UnityEngine;

public class MonsterAddTrigger : BaseTrigger
{
    public override void Use()
    {
    }
}
