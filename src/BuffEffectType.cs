/// <summary>
/// Buff effects that skill tips name (Buff.E gives each its coloured label).
/// </summary>
public enum BuffEffectType
{
    Burning,
    Stun,
    Frost,
    Froze,
    Palsy,
    Repel,
    Recovery,
    Shield
}
