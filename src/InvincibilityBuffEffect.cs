/// <summary>
/// 无敌
/// </summary>
public class InvincibilityBuffEffect : BuffEffect
{
    /// <summary>
    /// Adds the Invincibility limit to the suffering role or body and shows the invincible visual.
    /// </summary>
    public override void Init()
    {
        limit.AddLimit(RoleLimit.Invincibility);
        CreateEffect(Effect.Invincible);
    }

    /// <summary>
    /// Lifts the limit only after base cleanup.
    /// </summary>
    public override void Destroy()
    {
        base.Destroy();
        limit.RemoveLimit(RoleLimit.Invincibility, false);
    }
}
