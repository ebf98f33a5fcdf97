/// <summary>
/// Damage element, in the order of HurtElement's weights; an unset type is physical.
/// </summary>
public enum HurtType
{
    PHYSICAL,
    FIRE,
    ICE,
    THUNDER,
    DARK,
    LIGHT,
    NATURAL
}
